namespace RaltaVo.Dialogs.Fast
{
    public partial class FastTransactionWinzard : LuaFrameWork.BaseParentForm, LuaFrameWork.Messages.ISCSEventListener
    {
        private void InitializeComponent()
        {
            GlacialComponents.Controls.GLColumn glColumn1 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn glColumn2 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn glColumn3 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn glColumn4 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn glColumn5 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn glColumn6 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn glColumn7 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn glColumn8 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn glColumn9 = new GlacialComponents.Controls.GLColumn();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FastTransactionWinzard));
            this.panelButtom = new System.Windows.Forms.Panel();
            this.buttonEditSchedule = new System.Windows.Forms.Button();
            this.buttonDeleteSchedule = new System.Windows.Forms.Button();
            this.buttonAddSchedule = new System.Windows.Forms.Button();
            this.buttonDefaultParameter = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonResetSMXml = new System.Windows.Forms.Button();
            this.labelMessage = new System.Windows.Forms.Label();
            this.buttonFinish = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonPre = new System.Windows.Forms.Button();
            this.panelStep1 = new System.Windows.Forms.Panel();
            this.splitContainerStep1 = new System.Windows.Forms.SplitContainer();
            this.panelStep1_L2 = new System.Windows.Forms.Panel();
            this.textBoxVersionDescription = new System.Windows.Forms.RichTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxStrategyName = new System.Windows.Forms.TextBox();
            this.textBoxPortfolioName = new System.Windows.Forms.TextBox();
            this.comboBoxStrategyPublicType = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.comboBoxStrategyVersions = new System.Windows.Forms.ComboBox();
            this.labelPortfolioID = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.labelStrategyID = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panelStep2 = new System.Windows.Forms.Panel();
            this.splitContainerStep2 = new System.Windows.Forms.SplitContainer();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageTemplate = new System.Windows.Forms.TabPage();
            this.dataGridViewMarket = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MarketCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MarketAbbrName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MarketAbbrLocalName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MarketShortName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MarketLongName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MarketLongLocalName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2timestamp1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.panelL2_portfolioBack = new System.Windows.Forms.Panel();
            this.dataGridViewPortfolio = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumnPortfolioID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.panelStep2_L1 = new System.Windows.Forms.Panel();
            this.panelStep2_L3 = new System.Windows.Forms.Panel();
            this.textBoxSCVFilePath = new System.Windows.Forms.TextBox();
            this.panelStep2_L2 = new System.Windows.Forms.Panel();
            this.buttonGetCSVFilePath = new System.Windows.Forms.Button();
            this.textBoxPortfolioFilter = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.textBoxFilter = new System.Windows.Forms.TextBox();
            this.splitContainerStep2_Right = new System.Windows.Forms.SplitContainer();
            this.dataGridViewLeft = new System.Windows.Forms.DataGridView();
            this.ColumnMarketIssueCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnMarketIssueShortLocalName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnMarketIssueShortName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnMarketProductCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnMarketPriorMarket = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnMarketUnderlyingAssetCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2timestamp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewPortfolioItmes = new System.Windows.Forms.DataGridView();
            this.ColumnCustomPortfolioID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCustomContentNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCustomIssueName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCustomIssueCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCustomBuySell = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCustomPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCustomQuantity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCustomMarketCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCustomAccountCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelSetp2_CenterButton = new System.Windows.Forms.Panel();
            this.buttonToLeft = new System.Windows.Forms.Button();
            this.buttonToRight = new System.Windows.Forms.Button();
            this.buttonAllToRight = new System.Windows.Forms.Button();
            this.buttonAllToLeft = new System.Windows.Forms.Button();
            this.dataGridViewResult = new System.Windows.Forms.DataGridView();
            this.ColumnResultPortfolioID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnResultContentNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnResultContentOldNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnResultIssueName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnResultIssueCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnResultBuySell = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColumnResultPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnResultQuantity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnResultMarketCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnResultAccountCode = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.panelStep3 = new System.Windows.Forms.Panel();
            this.dataGridViewParameter = new System.Windows.Forms.DataGridView();
            this.ColumnParameterPortfolioID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnParameterParameterName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnParameterValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnParameterDefaultValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnParameterDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnParameterMinValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnParameterMaxValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnParameterFieldType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelStep4 = new System.Windows.Forms.Panel();
            this.dataGridViewSchedule = new System.Windows.Forms.DataGridView();
            this.ColumnSchedulePortfolioID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSchedulePortfolioName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnScheduleStrategyID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnScheduleStrategyName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnScheduleVersionID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnScheduleOperationType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnScheduleStartTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnScheduleEndTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnOverNight = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelStep5 = new System.Windows.Forms.Panel();
            this.panelStep5_2 = new System.Windows.Forms.Panel();
            this.wndPanel = new SMLibrary.SMGui.CustomerControls.PreViewPanel();
            this.panelStep6 = new System.Windows.Forms.Panel();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.richTextBox2 = new System.Windows.Forms.RichTextBox();
            this.panelStep7 = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel7 = new System.Windows.Forms.Panel();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.checkBoxStep5 = new System.Windows.Forms.CheckBox();
            this.checkBoxStep4 = new System.Windows.Forms.CheckBox();
            this.checkBoxStep3 = new System.Windows.Forms.CheckBox();
            this.checkBoxStep1_2 = new System.Windows.Forms.CheckBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.columnHeaderFieldName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderFieldValue = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderDefautValue = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.panelStep0 = new System.Windows.Forms.Panel();
            this.splitContainerStep0 = new System.Windows.Forms.SplitContainer();
            this.glacialListStrategy = new GlacialComponents.Controls.GlacialList();
            this.glacialListManage = new GlacialComponents.Controls.GlacialList();
            this.smItem3 = new SMItem();
            this.smItem2 = new SMItem();
            this.smItem1 = new SMItem();
            this.panelButtom.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelStep1.SuspendLayout();
            this.splitContainerStep1.Panel1.SuspendLayout();
            this.splitContainerStep1.SuspendLayout();
            this.panelStep1_L2.SuspendLayout();
            this.panelStep2.SuspendLayout();
            this.splitContainerStep2.Panel1.SuspendLayout();
            this.splitContainerStep2.Panel2.SuspendLayout();
            this.splitContainerStep2.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPageTemplate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMarket)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.panelL2_portfolioBack.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPortfolio)).BeginInit();
            this.tabPage1.SuspendLayout();
            this.panelStep2_L1.SuspendLayout();
            this.panelStep2_L3.SuspendLayout();
            this.panelStep2_L2.SuspendLayout();
            this.splitContainerStep2_Right.Panel1.SuspendLayout();
            this.splitContainerStep2_Right.Panel2.SuspendLayout();
            this.splitContainerStep2_Right.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPortfolioItmes)).BeginInit();
            this.panelSetp2_CenterButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewResult)).BeginInit();
            this.panelStep3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewParameter)).BeginInit();
            this.panelStep4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSchedule)).BeginInit();
            this.panelStep5.SuspendLayout();
            this.panelStep5_2.SuspendLayout();
            this.panelStep6.SuspendLayout();
            this.panelStep7.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panelStep0.SuspendLayout();
            this.splitContainerStep0.Panel1.SuspendLayout();
            this.splitContainerStep0.Panel2.SuspendLayout();
            this.splitContainerStep0.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelButtom
            // 
            this.panelButtom.Controls.Add(this.buttonEditSchedule);
            this.panelButtom.Controls.Add(this.buttonDeleteSchedule);
            this.panelButtom.Controls.Add(this.buttonAddSchedule);
            this.panelButtom.Controls.Add(this.buttonDefaultParameter);
            this.panelButtom.Controls.Add(this.panel1);
            this.panelButtom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtom.Location = new System.Drawing.Point(0, 467);
            this.panelButtom.Name = "panelButtom";
            this.panelButtom.Size = new System.Drawing.Size(880, 40);
            this.panelButtom.TabIndex = 0;
            // 
            // buttonEditSchedule
            // 
            this.buttonEditSchedule.Location = new System.Drawing.Point(61, 7);
            this.buttonEditSchedule.Name = "buttonEditSchedule";
            this.buttonEditSchedule.Size = new System.Drawing.Size(45, 22);
            this.buttonEditSchedule.TabIndex = 2;
            this.buttonEditSchedule.Text = "编辑";
            this.buttonEditSchedule.UseVisualStyleBackColor = true;
            this.buttonEditSchedule.Click += new System.EventHandler(this.buttonEditSchedule_Click);
            // 
            // buttonDeleteSchedule
            // 
            this.buttonDeleteSchedule.Location = new System.Drawing.Point(112, 7);
            this.buttonDeleteSchedule.Name = "buttonDeleteSchedule";
            this.buttonDeleteSchedule.Size = new System.Drawing.Size(45, 22);
            this.buttonDeleteSchedule.TabIndex = 2;
            this.buttonDeleteSchedule.Text = "删除";
            this.buttonDeleteSchedule.UseVisualStyleBackColor = true;
            this.buttonDeleteSchedule.Visible = false;
            this.buttonDeleteSchedule.Click += new System.EventHandler(this.buttonDeleteSchedule_Click);
            // 
            // buttonAddSchedule
            // 
            this.buttonAddSchedule.Location = new System.Drawing.Point(3, 7);
            this.buttonAddSchedule.Name = "buttonAddSchedule";
            this.buttonAddSchedule.Size = new System.Drawing.Size(45, 22);
            this.buttonAddSchedule.TabIndex = 2;
            this.buttonAddSchedule.Text = "增加";
            this.buttonAddSchedule.UseVisualStyleBackColor = true;
            this.buttonAddSchedule.Visible = false;
            this.buttonAddSchedule.Click += new System.EventHandler(this.buttonAddSchedule_Click);
            // 
            // buttonDefaultParameter
            // 
            this.buttonDefaultParameter.Location = new System.Drawing.Point(10, 7);
            this.buttonDefaultParameter.Name = "buttonDefaultParameter";
            this.buttonDefaultParameter.Size = new System.Drawing.Size(75, 22);
            this.buttonDefaultParameter.TabIndex = 2;
            this.buttonDefaultParameter.Text = "恢复默认值";
            this.buttonDefaultParameter.UseVisualStyleBackColor = true;
            this.buttonDefaultParameter.Visible = false;
            this.buttonDefaultParameter.Click += new System.EventHandler(this.buttonDefaultParameter_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.buttonResetSMXml);
            this.panel1.Controls.Add(this.labelMessage);
            this.panel1.Controls.Add(this.buttonFinish);
            this.panel1.Controls.Add(this.buttonNext);
            this.panel1.Controls.Add(this.buttonCancel);
            this.panel1.Controls.Add(this.buttonPre);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(174, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(706, 40);
            this.panel1.TabIndex = 1;
            // 
            // buttonResetSMXml
            // 
            this.buttonResetSMXml.Location = new System.Drawing.Point(26, 7);
            this.buttonResetSMXml.Name = "buttonResetSMXml";
            this.buttonResetSMXml.Size = new System.Drawing.Size(75, 22);
            this.buttonResetSMXml.TabIndex = 3;
            this.buttonResetSMXml.Text = "重新加载";
            this.buttonResetSMXml.UseVisualStyleBackColor = true;
            this.buttonResetSMXml.Click += new System.EventHandler(this.buttonResetSMXml_Click);
            // 
            // labelMessage
            // 
            this.labelMessage.AutoSize = true;
            this.labelMessage.BackColor = System.Drawing.SystemColors.Control;
            this.labelMessage.ForeColor = System.Drawing.Color.Red;
            this.labelMessage.Location = new System.Drawing.Point(14, 12);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(0, 12);
            this.labelMessage.TabIndex = 2;
            // 
            // buttonFinish
            // 
            this.buttonFinish.Location = new System.Drawing.Point(618, 7);
            this.buttonFinish.Name = "buttonFinish";
            this.buttonFinish.Size = new System.Drawing.Size(75, 22);
            this.buttonFinish.TabIndex = 1;
            this.buttonFinish.Text = "完成";
            this.buttonFinish.UseVisualStyleBackColor = true;
            this.buttonFinish.Visible = false;
            this.buttonFinish.Click += new System.EventHandler(this.buttonFinish_Click);
            // 
            // buttonNext
            // 
            this.buttonNext.Location = new System.Drawing.Point(486, 7);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(75, 22);
            this.buttonNext.TabIndex = 0;
            this.buttonNext.Text = "下一步";
            this.buttonNext.UseVisualStyleBackColor = true;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(618, 7);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 22);
            this.buttonCancel.TabIndex = 0;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonPre
            // 
            this.buttonPre.Enabled = false;
            this.buttonPre.Location = new System.Drawing.Point(354, 7);
            this.buttonPre.Name = "buttonPre";
            this.buttonPre.Size = new System.Drawing.Size(75, 22);
            this.buttonPre.TabIndex = 0;
            this.buttonPre.Text = "上一步";
            this.buttonPre.UseVisualStyleBackColor = true;
            this.buttonPre.Click += new System.EventHandler(this.buttonPre_Click);
            // 
            // panelStep1
            // 
            this.panelStep1.Controls.Add(this.splitContainerStep1);
            this.panelStep1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelStep1.Location = new System.Drawing.Point(0, 0);
            this.panelStep1.Name = "panelStep1";
            this.panelStep1.Size = new System.Drawing.Size(880, 467);
            this.panelStep1.TabIndex = 1;
            // 
            // splitContainerStep1
            // 
            this.splitContainerStep1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerStep1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerStep1.Name = "splitContainerStep1";
            // 
            // splitContainerStep1.Panel1
            // 
            this.splitContainerStep1.Panel1.Controls.Add(this.panelStep1_L2);
            this.splitContainerStep1.Panel1.Padding = new System.Windows.Forms.Padding(10, 9, 10, 9);
            // 
            // splitContainerStep1.Panel2
            // 
            this.splitContainerStep1.Panel2.Padding = new System.Windows.Forms.Padding(10, 9, 10, 9);
            this.splitContainerStep1.Size = new System.Drawing.Size(880, 467);
            this.splitContainerStep1.SplitterDistance = 478;
            this.splitContainerStep1.TabIndex = 0;
            // 
            // panelStep1_L2
            // 
            this.panelStep1_L2.Controls.Add(this.textBoxVersionDescription);
            this.panelStep1_L2.Controls.Add(this.label6);
            this.panelStep1_L2.Controls.Add(this.textBoxStrategyName);
            this.panelStep1_L2.Controls.Add(this.textBoxPortfolioName);
            this.panelStep1_L2.Controls.Add(this.comboBoxStrategyPublicType);
            this.panelStep1_L2.Controls.Add(this.label19);
            this.panelStep1_L2.Controls.Add(this.comboBoxStrategyVersions);
            this.panelStep1_L2.Controls.Add(this.labelPortfolioID);
            this.panelStep1_L2.Controls.Add(this.label5);
            this.panelStep1_L2.Controls.Add(this.label23);
            this.panelStep1_L2.Controls.Add(this.label4);
            this.panelStep1_L2.Controls.Add(this.labelStrategyID);
            this.panelStep1_L2.Controls.Add(this.label3);
            this.panelStep1_L2.Controls.Add(this.label2);
            this.panelStep1_L2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelStep1_L2.Location = new System.Drawing.Point(10, 9);
            this.panelStep1_L2.Name = "panelStep1_L2";
            this.panelStep1_L2.Size = new System.Drawing.Size(458, 449);
            this.panelStep1_L2.TabIndex = 3;
            // 
            // textBoxVersionDescription
            // 
            this.textBoxVersionDescription.Location = new System.Drawing.Point(102, 312);
            this.textBoxVersionDescription.Name = "textBoxVersionDescription";
            this.textBoxVersionDescription.Size = new System.Drawing.Size(256, 89);
            this.textBoxVersionDescription.TabIndex = 13;
            this.textBoxVersionDescription.Text = "";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(21, 312);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(59, 12);
            this.label6.TabIndex = 3;
            this.label6.Text = "策略描述:";
            // 
            // textBoxStrategyName
            // 
            this.textBoxStrategyName.Location = new System.Drawing.Point(99, 107);
            this.textBoxStrategyName.Name = "textBoxStrategyName";
            this.textBoxStrategyName.Size = new System.Drawing.Size(259, 21);
            this.textBoxStrategyName.TabIndex = 3;
            // 
            // textBoxPortfolioName
            // 
            this.textBoxPortfolioName.Location = new System.Drawing.Point(99, 9);
            this.textBoxPortfolioName.Name = "textBoxPortfolioName";
            this.textBoxPortfolioName.Size = new System.Drawing.Size(259, 21);
            this.textBoxPortfolioName.TabIndex = 12;
            // 
            // comboBoxStrategyPublicType
            // 
            this.comboBoxStrategyPublicType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStrategyPublicType.FormattingEnabled = true;
            this.comboBoxStrategyPublicType.Location = new System.Drawing.Point(99, 254);
            this.comboBoxStrategyPublicType.Name = "comboBoxStrategyPublicType";
            this.comboBoxStrategyPublicType.Size = new System.Drawing.Size(259, 20);
            this.comboBoxStrategyPublicType.TabIndex = 5;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(24, 62);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(71, 12);
            this.label19.TabIndex = 7;
            this.label19.Text = "交易方案号:";
            // 
            // comboBoxStrategyVersions
            // 
            this.comboBoxStrategyVersions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStrategyVersions.FormattingEnabled = true;
            this.comboBoxStrategyVersions.Location = new System.Drawing.Point(99, 205);
            this.comboBoxStrategyVersions.Name = "comboBoxStrategyVersions";
            this.comboBoxStrategyVersions.Size = new System.Drawing.Size(259, 20);
            this.comboBoxStrategyVersions.TabIndex = 5;
            // 
            // labelPortfolioID
            // 
            this.labelPortfolioID.AutoSize = true;
            this.labelPortfolioID.Location = new System.Drawing.Point(99, 62);
            this.labelPortfolioID.Name = "labelPortfolioID";
            this.labelPortfolioID.Size = new System.Drawing.Size(179, 12);
            this.labelPortfolioID.TabIndex = 8;
            this.labelPortfolioID.Text = "SCS1_20090115172538697_000004";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(21, 258);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 12);
            this.label5.TabIndex = 3;
            this.label5.Text = "策略类型:";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(24, 13);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(83, 12);
            this.label23.TabIndex = 9;
            this.label23.Text = "交易方案名称:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(21, 209);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(71, 12);
            this.label4.TabIndex = 3;
            this.label4.Text = "策略版本号:";
            // 
            // labelStrategyID
            // 
            this.labelStrategyID.AutoSize = true;
            this.labelStrategyID.Location = new System.Drawing.Point(99, 160);
            this.labelStrategyID.Name = "labelStrategyID";
            this.labelStrategyID.Size = new System.Drawing.Size(179, 12);
            this.labelStrategyID.TabIndex = 3;
            this.labelStrategyID.Text = "SCS1_20090115172538697_000004";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(21, 160);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 12);
            this.label3.TabIndex = 3;
            this.label3.Text = "策略号:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(21, 111);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "策略名称:";
            // 
            // panelStep2
            // 
            this.panelStep2.Controls.Add(this.splitContainerStep2);
            this.panelStep2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelStep2.Location = new System.Drawing.Point(0, 0);
            this.panelStep2.Name = "panelStep2";
            this.panelStep2.Size = new System.Drawing.Size(880, 467);
            this.panelStep2.TabIndex = 3;
            // 
            // splitContainerStep2
            // 
            this.splitContainerStep2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerStep2.Location = new System.Drawing.Point(0, 0);
            this.splitContainerStep2.Name = "splitContainerStep2";
            // 
            // splitContainerStep2.Panel1
            // 
            this.splitContainerStep2.Panel1.Controls.Add(this.tabControl1);
            this.splitContainerStep2.Panel1.Padding = new System.Windows.Forms.Padding(10, 9, 10, 9);
            // 
            // splitContainerStep2.Panel2
            // 
            this.splitContainerStep2.Panel2.Controls.Add(this.textBoxPortfolioFilter);
            this.splitContainerStep2.Panel2.Controls.Add(this.label15);
            this.splitContainerStep2.Panel2.Controls.Add(this.textBoxFilter);
            this.splitContainerStep2.Panel2.Controls.Add(this.splitContainerStep2_Right);
            this.splitContainerStep2.Panel2.Padding = new System.Windows.Forms.Padding(10, 32, 10, 9);
            this.splitContainerStep2.Size = new System.Drawing.Size(880, 467);
            this.splitContainerStep2.SplitterDistance = 285;
            this.splitContainerStep2.TabIndex = 0;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageTemplate);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(10, 9);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(265, 449);
            this.tabControl1.TabIndex = 5;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPageTemplate
            // 
            this.tabPageTemplate.Controls.Add(this.dataGridViewMarket);
            this.tabPageTemplate.Location = new System.Drawing.Point(4, 21);
            this.tabPageTemplate.Name = "tabPageTemplate";
            this.tabPageTemplate.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTemplate.Size = new System.Drawing.Size(257, 424);
            this.tabPageTemplate.TabIndex = 0;
            this.tabPageTemplate.Text = "市场";
            this.tabPageTemplate.UseVisualStyleBackColor = true;
            // 
            // dataGridViewMarket
            // 
            this.dataGridViewMarket.AllowUserToAddRows = false;
            this.dataGridViewMarket.AllowUserToDeleteRows = false;
            this.dataGridViewMarket.AllowUserToResizeRows = false;
            this.dataGridViewMarket.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewMarket.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewMarket.ColumnHeadersVisible = false;
            this.dataGridViewMarket.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn2,
            this.MarketCode,
            this.MarketAbbrName,
            this.MarketAbbrLocalName,
            this.MarketShortName,
            this.MarketLongName,
            this.MarketLongLocalName,
            this.Column2timestamp1});
            this.dataGridViewMarket.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewMarket.Location = new System.Drawing.Point(3, 3);
            this.dataGridViewMarket.Name = "dataGridViewMarket";
            this.dataGridViewMarket.ReadOnly = true;
            this.dataGridViewMarket.RowHeadersVisible = false;
            this.dataGridViewMarket.RowTemplate.Height = 23;
            this.dataGridViewMarket.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewMarket.Size = new System.Drawing.Size(251, 418);
            this.dataGridViewMarket.TabIndex = 4;
            this.dataGridViewMarket.CurrentCellChanged += new System.EventHandler(this.dataGridViewMarket_CurrentCellChanged);
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn2.DataPropertyName = "MarketShortLocalName";
            this.dataGridViewTextBoxColumn2.HeaderText = "MarketShortLocalName";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // MarketCode
            // 
            this.MarketCode.DataPropertyName = "MarketCode";
            this.MarketCode.HeaderText = "MarketCode";
            this.MarketCode.Name = "MarketCode";
            this.MarketCode.ReadOnly = true;
            this.MarketCode.Visible = false;
            // 
            // MarketAbbrName
            // 
            this.MarketAbbrName.DataPropertyName = "MarketAbbrName";
            this.MarketAbbrName.HeaderText = "MarketAbbrName";
            this.MarketAbbrName.Name = "MarketAbbrName";
            this.MarketAbbrName.ReadOnly = true;
            this.MarketAbbrName.Visible = false;
            // 
            // MarketAbbrLocalName
            // 
            this.MarketAbbrLocalName.DataPropertyName = "MarketAbbrLocalName";
            this.MarketAbbrLocalName.HeaderText = "MarketAbbrLocalName";
            this.MarketAbbrLocalName.Name = "MarketAbbrLocalName";
            this.MarketAbbrLocalName.ReadOnly = true;
            this.MarketAbbrLocalName.Visible = false;
            // 
            // MarketShortName
            // 
            this.MarketShortName.DataPropertyName = "MarketShortName";
            this.MarketShortName.HeaderText = "MarketShortName";
            this.MarketShortName.Name = "MarketShortName";
            this.MarketShortName.ReadOnly = true;
            this.MarketShortName.Visible = false;
            // 
            // MarketLongName
            // 
            this.MarketLongName.DataPropertyName = "MarketLongName";
            this.MarketLongName.HeaderText = "MarketLongName";
            this.MarketLongName.Name = "MarketLongName";
            this.MarketLongName.ReadOnly = true;
            this.MarketLongName.Visible = false;
            // 
            // MarketLongLocalName
            // 
            this.MarketLongLocalName.DataPropertyName = "MarketLongLocalName";
            this.MarketLongLocalName.HeaderText = "MarketLongLocalName";
            this.MarketLongLocalName.Name = "MarketLongLocalName";
            this.MarketLongLocalName.ReadOnly = true;
            this.MarketLongLocalName.Visible = false;
            // 
            // Column2timestamp1
            // 
            this.Column2timestamp1.DataPropertyName = "TimeStamp";
            this.Column2timestamp1.HeaderText = "TimeStamp";
            this.Column2timestamp1.Name = "Column2timestamp1";
            this.Column2timestamp1.ReadOnly = true;
            this.Column2timestamp1.Visible = false;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.panelL2_portfolioBack);
            this.tabPage2.Location = new System.Drawing.Point(4, 21);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(257, 424);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "自定义交易方案 ";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // panelL2_portfolioBack
            // 
            this.panelL2_portfolioBack.Controls.Add(this.dataGridViewPortfolio);
            this.panelL2_portfolioBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelL2_portfolioBack.Location = new System.Drawing.Point(3, 3);
            this.panelL2_portfolioBack.Name = "panelL2_portfolioBack";
            this.panelL2_portfolioBack.Size = new System.Drawing.Size(251, 418);
            this.panelL2_portfolioBack.TabIndex = 7;
            // 
            // dataGridViewPortfolio
            // 
            this.dataGridViewPortfolio.AllowUserToAddRows = false;
            this.dataGridViewPortfolio.AllowUserToDeleteRows = false;
            this.dataGridViewPortfolio.AllowUserToResizeRows = false;
            this.dataGridViewPortfolio.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewPortfolio.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewPortfolio.ColumnHeadersVisible = false;
            this.dataGridViewPortfolio.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumnPortfolioID,
            this.dataGridViewTextBoxColumn4,
            this.dataGridViewTextBoxColumn5,
            this.dataGridViewTextBoxColumn6,
            this.dataGridViewTextBoxColumn7,
            this.dataGridViewTextBoxColumn8,
            this.dataGridViewTextBoxColumn9});
            this.dataGridViewPortfolio.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewPortfolio.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewPortfolio.Name = "dataGridViewPortfolio";
            this.dataGridViewPortfolio.ReadOnly = true;
            this.dataGridViewPortfolio.RowHeadersVisible = false;
            this.dataGridViewPortfolio.RowTemplate.Height = 23;
            this.dataGridViewPortfolio.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewPortfolio.Size = new System.Drawing.Size(251, 418);
            this.dataGridViewPortfolio.TabIndex = 6;
            this.dataGridViewPortfolio.CurrentCellChanged += new System.EventHandler(this.dataGridViewPortfolio_CurrentCellChanged);
            // 
            // dataGridViewTextBoxColumnPortfolioID
            // 
            this.dataGridViewTextBoxColumnPortfolioID.DataPropertyName = "PortfolioID";
            this.dataGridViewTextBoxColumnPortfolioID.HeaderText = "PortfolioID";
            this.dataGridViewTextBoxColumnPortfolioID.Name = "dataGridViewTextBoxColumnPortfolioID";
            this.dataGridViewTextBoxColumnPortfolioID.ReadOnly = true;
            this.dataGridViewTextBoxColumnPortfolioID.Visible = false;
            this.dataGridViewTextBoxColumnPortfolioID.Width = 255;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.DataPropertyName = "PageID";
            this.dataGridViewTextBoxColumn4.HeaderText = "PageID";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.Visible = false;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn5.DataPropertyName = "PortfolioCode";
            this.dataGridViewTextBoxColumn5.HeaderText = "PortfolioCode";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.DataPropertyName = "PortfolioDescription";
            this.dataGridViewTextBoxColumn6.HeaderText = "PortfolioDescription";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            this.dataGridViewTextBoxColumn6.Visible = false;
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.DataPropertyName = "PortfolioType";
            this.dataGridViewTextBoxColumn7.HeaderText = "PortfolioType";
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.ReadOnly = true;
            this.dataGridViewTextBoxColumn7.Visible = false;
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.DataPropertyName = "InventoryID";
            this.dataGridViewTextBoxColumn8.HeaderText = "InventoryID";
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.ReadOnly = true;
            this.dataGridViewTextBoxColumn8.Visible = false;
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.DataPropertyName = "Correlation";
            this.dataGridViewTextBoxColumn9.HeaderText = "Correlation";
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.ReadOnly = true;
            this.dataGridViewTextBoxColumn9.Visible = false;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.panelStep2_L1);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(257, 424);
            this.tabPage1.TabIndex = 2;
            this.tabPage1.Text = "从文件导入 ";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // panelStep2_L1
            // 
            this.panelStep2_L1.Controls.Add(this.panelStep2_L3);
            this.panelStep2_L1.Controls.Add(this.panelStep2_L2);
            this.panelStep2_L1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelStep2_L1.Location = new System.Drawing.Point(0, 0);
            this.panelStep2_L1.Name = "panelStep2_L1";
            this.panelStep2_L1.Padding = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.panelStep2_L1.Size = new System.Drawing.Size(257, 424);
            this.panelStep2_L1.TabIndex = 3;
            // 
            // panelStep2_L3
            // 
            this.panelStep2_L3.Controls.Add(this.textBoxSCVFilePath);
            this.panelStep2_L3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelStep2_L3.Location = new System.Drawing.Point(0, 9);
            this.panelStep2_L3.Name = "panelStep2_L3";
            this.panelStep2_L3.Size = new System.Drawing.Size(173, 415);
            this.panelStep2_L3.TabIndex = 2;
            // 
            // textBoxSCVFilePath
            // 
            this.textBoxSCVFilePath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxSCVFilePath.Location = new System.Drawing.Point(0, 0);
            this.textBoxSCVFilePath.Name = "textBoxSCVFilePath";
            this.textBoxSCVFilePath.Size = new System.Drawing.Size(173, 21);
            this.textBoxSCVFilePath.TabIndex = 6;
            // 
            // panelStep2_L2
            // 
            this.panelStep2_L2.Controls.Add(this.buttonGetCSVFilePath);
            this.panelStep2_L2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelStep2_L2.Location = new System.Drawing.Point(173, 9);
            this.panelStep2_L2.Name = "panelStep2_L2";
            this.panelStep2_L2.Size = new System.Drawing.Size(84, 415);
            this.panelStep2_L2.TabIndex = 2;
            // 
            // buttonGetCSVFilePath
            // 
            this.buttonGetCSVFilePath.Location = new System.Drawing.Point(7, -1);
            this.buttonGetCSVFilePath.Name = "buttonGetCSVFilePath";
            this.buttonGetCSVFilePath.Size = new System.Drawing.Size(75, 22);
            this.buttonGetCSVFilePath.TabIndex = 0;
            this.buttonGetCSVFilePath.Text = "查找文件";
            this.buttonGetCSVFilePath.UseVisualStyleBackColor = true;
            this.buttonGetCSVFilePath.Click += new System.EventHandler(this.buttonGetCSVFilePath_Click);
            // 
            // textBoxPortfolioFilter
            // 
            this.textBoxPortfolioFilter.Location = new System.Drawing.Point(96, 8);
            this.textBoxPortfolioFilter.Name = "textBoxPortfolioFilter";
            this.textBoxPortfolioFilter.Size = new System.Drawing.Size(131, 21);
            this.textBoxPortfolioFilter.TabIndex = 4;
            this.textBoxPortfolioFilter.Visible = false;
            this.textBoxPortfolioFilter.TextChanged += new System.EventHandler(this.textBoxPortfolioFilter_TextChanged);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(10, 9);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(59, 12);
            this.label15.TabIndex = 3;
            this.label15.Text = "快速检索:";
            // 
            // textBoxFilter
            // 
            this.textBoxFilter.Location = new System.Drawing.Point(96, 9);
            this.textBoxFilter.Name = "textBoxFilter";
            this.textBoxFilter.Size = new System.Drawing.Size(131, 21);
            this.textBoxFilter.TabIndex = 2;
            this.textBoxFilter.TextChanged += new System.EventHandler(this.textBoxFilter_TextChanged);
            // 
            // splitContainerStep2_Right
            // 
            this.splitContainerStep2_Right.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerStep2_Right.Location = new System.Drawing.Point(10, 32);
            this.splitContainerStep2_Right.Name = "splitContainerStep2_Right";
            // 
            // splitContainerStep2_Right.Panel1
            // 
            this.splitContainerStep2_Right.Panel1.Controls.Add(this.dataGridViewLeft);
            this.splitContainerStep2_Right.Panel1.Controls.Add(this.dataGridViewPortfolioItmes);
            this.splitContainerStep2_Right.Panel1.Controls.Add(this.panelSetp2_CenterButton);
            // 
            // splitContainerStep2_Right.Panel2
            // 
            this.splitContainerStep2_Right.Panel2.Controls.Add(this.dataGridViewResult);
            this.splitContainerStep2_Right.Size = new System.Drawing.Size(571, 426);
            this.splitContainerStep2_Right.SplitterDistance = 299;
            this.splitContainerStep2_Right.SplitterWidth = 2;
            this.splitContainerStep2_Right.TabIndex = 1;
            // 
            // dataGridViewLeft
            // 
            this.dataGridViewLeft.AllowUserToAddRows = false;
            this.dataGridViewLeft.AllowUserToDeleteRows = false;
            this.dataGridViewLeft.AllowUserToResizeRows = false;
            this.dataGridViewLeft.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewLeft.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewLeft.ColumnHeadersVisible = false;
            this.dataGridViewLeft.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnMarketIssueCode,
            this.ColumnMarketIssueShortLocalName,
            this.ColumnMarketIssueShortName,
            this.ColumnMarketProductCode,
            this.ColumnMarketPriorMarket,
            this.ColumnMarketUnderlyingAssetCode,
            this.Column2timestamp});
            this.dataGridViewLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewLeft.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewLeft.Name = "dataGridViewLeft";
            this.dataGridViewLeft.ReadOnly = true;
            this.dataGridViewLeft.RowHeadersVisible = false;
            this.dataGridViewLeft.RowTemplate.Height = 23;
            this.dataGridViewLeft.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewLeft.Size = new System.Drawing.Size(228, 426);
            this.dataGridViewLeft.TabIndex = 1;
            // 
            // ColumnMarketIssueCode
            // 
            this.ColumnMarketIssueCode.DataPropertyName = "IssueCode";
            this.ColumnMarketIssueCode.HeaderText = "IssueCode";
            this.ColumnMarketIssueCode.Name = "ColumnMarketIssueCode";
            this.ColumnMarketIssueCode.ReadOnly = true;
            this.ColumnMarketIssueCode.Visible = false;
            // 
            // ColumnMarketIssueShortLocalName
            // 
            this.ColumnMarketIssueShortLocalName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnMarketIssueShortLocalName.DataPropertyName = "IssueShortLocalName";
            this.ColumnMarketIssueShortLocalName.HeaderText = "IssueShortLocalName";
            this.ColumnMarketIssueShortLocalName.Name = "ColumnMarketIssueShortLocalName";
            this.ColumnMarketIssueShortLocalName.ReadOnly = true;
            // 
            // ColumnMarketIssueShortName
            // 
            this.ColumnMarketIssueShortName.DataPropertyName = "IssueShortName";
            this.ColumnMarketIssueShortName.HeaderText = "IssueShortName";
            this.ColumnMarketIssueShortName.Name = "ColumnMarketIssueShortName";
            this.ColumnMarketIssueShortName.ReadOnly = true;
            this.ColumnMarketIssueShortName.Visible = false;
            // 
            // ColumnMarketProductCode
            // 
            this.ColumnMarketProductCode.DataPropertyName = "ProductCode";
            this.ColumnMarketProductCode.HeaderText = "ProductCode";
            this.ColumnMarketProductCode.Name = "ColumnMarketProductCode";
            this.ColumnMarketProductCode.ReadOnly = true;
            this.ColumnMarketProductCode.Visible = false;
            // 
            // ColumnMarketPriorMarket
            // 
            this.ColumnMarketPriorMarket.DataPropertyName = "PriorMarket";
            this.ColumnMarketPriorMarket.HeaderText = "PriorMarket";
            this.ColumnMarketPriorMarket.Name = "ColumnMarketPriorMarket";
            this.ColumnMarketPriorMarket.ReadOnly = true;
            this.ColumnMarketPriorMarket.Visible = false;
            // 
            // ColumnMarketUnderlyingAssetCode
            // 
            this.ColumnMarketUnderlyingAssetCode.DataPropertyName = "UnderlyingAssetCode";
            this.ColumnMarketUnderlyingAssetCode.HeaderText = "UnderlyingAssetCode";
            this.ColumnMarketUnderlyingAssetCode.Name = "ColumnMarketUnderlyingAssetCode";
            this.ColumnMarketUnderlyingAssetCode.ReadOnly = true;
            this.ColumnMarketUnderlyingAssetCode.Visible = false;
            // 
            // Column2timestamp
            // 
            this.Column2timestamp.DataPropertyName = "TimeStamp";
            this.Column2timestamp.HeaderText = "TimeStamp";
            this.Column2timestamp.Name = "Column2timestamp";
            this.Column2timestamp.ReadOnly = true;
            this.Column2timestamp.Visible = false;
            // 
            // dataGridViewPortfolioItmes
            // 
            this.dataGridViewPortfolioItmes.AllowUserToAddRows = false;
            this.dataGridViewPortfolioItmes.AllowUserToDeleteRows = false;
            this.dataGridViewPortfolioItmes.AllowUserToResizeRows = false;
            this.dataGridViewPortfolioItmes.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewPortfolioItmes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewPortfolioItmes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnCustomPortfolioID,
            this.Column3,
            this.ColumnCustomContentNo,
            this.ColumnCustomIssueName,
            this.ColumnCustomIssueCode,
            this.ColumnCustomBuySell,
            this.ColumnCustomPrice,
            this.ColumnCustomQuantity,
            this.ColumnCustomMarketCode,
            this.ColumnCustomAccountCode,
            this.Column1});
            this.dataGridViewPortfolioItmes.Location = new System.Drawing.Point(20, 30);
            this.dataGridViewPortfolioItmes.Name = "dataGridViewPortfolioItmes";
            this.dataGridViewPortfolioItmes.ReadOnly = true;
            this.dataGridViewPortfolioItmes.RowHeadersVisible = false;
            this.dataGridViewPortfolioItmes.RowTemplate.Height = 23;
            this.dataGridViewPortfolioItmes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewPortfolioItmes.Size = new System.Drawing.Size(149, 429);
            this.dataGridViewPortfolioItmes.TabIndex = 2;
            this.dataGridViewPortfolioItmes.Visible = false;
            this.dataGridViewPortfolioItmes.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridViewPortfolioItmes_CellFormatting);
            // 
            // ColumnCustomPortfolioID
            // 
            this.ColumnCustomPortfolioID.DataPropertyName = "PortfolioID";
            this.ColumnCustomPortfolioID.HeaderText = "PortfolioID";
            this.ColumnCustomPortfolioID.Name = "ColumnCustomPortfolioID";
            this.ColumnCustomPortfolioID.ReadOnly = true;
            this.ColumnCustomPortfolioID.Visible = false;
            // 
            // Column3
            // 
            this.Column3.DataPropertyName = "IssueShortName";
            this.Column3.HeaderText = "IssueShortName";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Visible = false;
            // 
            // ColumnCustomContentNo
            // 
            this.ColumnCustomContentNo.DataPropertyName = "ContentNo";
            this.ColumnCustomContentNo.HeaderText = "序号";
            this.ColumnCustomContentNo.Name = "ColumnCustomContentNo";
            this.ColumnCustomContentNo.ReadOnly = true;
            this.ColumnCustomContentNo.Width = 39;
            // 
            // ColumnCustomIssueName
            // 
            this.ColumnCustomIssueName.DataPropertyName = "IssueCode";
            this.ColumnCustomIssueName.HeaderText = "名称";
            this.ColumnCustomIssueName.Name = "ColumnCustomIssueName";
            this.ColumnCustomIssueName.ReadOnly = true;
            this.ColumnCustomIssueName.Width = 72;
            // 
            // ColumnCustomIssueCode
            // 
            this.ColumnCustomIssueCode.DataPropertyName = "IssueCode";
            this.ColumnCustomIssueCode.HeaderText = "代码";
            this.ColumnCustomIssueCode.Name = "ColumnCustomIssueCode";
            this.ColumnCustomIssueCode.ReadOnly = true;
            this.ColumnCustomIssueCode.Width = 81;
            // 
            // ColumnCustomBuySell
            // 
            this.ColumnCustomBuySell.DataPropertyName = "BuySell";
            this.ColumnCustomBuySell.HeaderText = "买卖";
            this.ColumnCustomBuySell.Name = "ColumnCustomBuySell";
            this.ColumnCustomBuySell.ReadOnly = true;
            this.ColumnCustomBuySell.Width = 42;
            // 
            // ColumnCustomPrice
            // 
            this.ColumnCustomPrice.DataPropertyName = "Price";
            this.ColumnCustomPrice.HeaderText = "价格";
            this.ColumnCustomPrice.Name = "ColumnCustomPrice";
            this.ColumnCustomPrice.ReadOnly = true;
            this.ColumnCustomPrice.Width = 51;
            // 
            // ColumnCustomQuantity
            // 
            this.ColumnCustomQuantity.DataPropertyName = "Quantity";
            this.ColumnCustomQuantity.HeaderText = "数量";
            this.ColumnCustomQuantity.Name = "ColumnCustomQuantity";
            this.ColumnCustomQuantity.ReadOnly = true;
            this.ColumnCustomQuantity.Width = 61;
            // 
            // ColumnCustomMarketCode
            // 
            this.ColumnCustomMarketCode.DataPropertyName = "MarketCode";
            this.ColumnCustomMarketCode.HeaderText = "市场";
            this.ColumnCustomMarketCode.Name = "ColumnCustomMarketCode";
            this.ColumnCustomMarketCode.ReadOnly = true;
            this.ColumnCustomMarketCode.Width = 73;
            // 
            // ColumnCustomAccountCode
            // 
            this.ColumnCustomAccountCode.DataPropertyName = "AccountCode";
            this.ColumnCustomAccountCode.HeaderText = "账号";
            this.ColumnCustomAccountCode.Name = "ColumnCustomAccountCode";
            this.ColumnCustomAccountCode.ReadOnly = true;
            this.ColumnCustomAccountCode.Width = 95;
            // 
            // Column1
            // 
            this.Column1.DataPropertyName = "IssueName";
            this.Column1.HeaderText = "名称11";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Visible = false;
            // 
            // panelSetp2_CenterButton
            // 
            this.panelSetp2_CenterButton.Controls.Add(this.buttonToLeft);
            this.panelSetp2_CenterButton.Controls.Add(this.buttonToRight);
            this.panelSetp2_CenterButton.Controls.Add(this.buttonAllToRight);
            this.panelSetp2_CenterButton.Controls.Add(this.buttonAllToLeft);
            this.panelSetp2_CenterButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelSetp2_CenterButton.Location = new System.Drawing.Point(228, 0);
            this.panelSetp2_CenterButton.Name = "panelSetp2_CenterButton";
            this.panelSetp2_CenterButton.Size = new System.Drawing.Size(71, 426);
            this.panelSetp2_CenterButton.TabIndex = 3;
            // 
            // buttonToLeft
            // 
            this.buttonToLeft.Location = new System.Drawing.Point(10, 190);
            this.buttonToLeft.Name = "buttonToLeft";
            this.buttonToLeft.Size = new System.Drawing.Size(56, 22);
            this.buttonToLeft.TabIndex = 0;
            this.buttonToLeft.Text = "<";
            this.buttonToLeft.UseVisualStyleBackColor = true;
            this.buttonToLeft.Click += new System.EventHandler(this.buttonToLeft_Click);
            // 
            // buttonToRight
            // 
            this.buttonToRight.Location = new System.Drawing.Point(10, 151);
            this.buttonToRight.Name = "buttonToRight";
            this.buttonToRight.Size = new System.Drawing.Size(56, 22);
            this.buttonToRight.TabIndex = 0;
            this.buttonToRight.Text = ">";
            this.buttonToRight.UseVisualStyleBackColor = true;
            this.buttonToRight.Click += new System.EventHandler(this.buttonToRight_Click);
            // 
            // buttonAllToRight
            // 
            this.buttonAllToRight.Location = new System.Drawing.Point(10, 229);
            this.buttonAllToRight.Name = "buttonAllToRight";
            this.buttonAllToRight.Size = new System.Drawing.Size(56, 22);
            this.buttonAllToRight.TabIndex = 0;
            this.buttonAllToRight.Text = ">>";
            this.buttonAllToRight.UseVisualStyleBackColor = true;
            this.buttonAllToRight.Click += new System.EventHandler(this.buttonAllToRight_Click);
            // 
            // buttonAllToLeft
            // 
            this.buttonAllToLeft.Location = new System.Drawing.Point(10, 269);
            this.buttonAllToLeft.Name = "buttonAllToLeft";
            this.buttonAllToLeft.Size = new System.Drawing.Size(56, 22);
            this.buttonAllToLeft.TabIndex = 0;
            this.buttonAllToLeft.Text = "<<";
            this.buttonAllToLeft.UseVisualStyleBackColor = true;
            this.buttonAllToLeft.Click += new System.EventHandler(this.buttonAllToLeft_Click);
            // 
            // dataGridViewResult
            // 
            this.dataGridViewResult.AllowUserToAddRows = false;
            this.dataGridViewResult.AllowUserToDeleteRows = false;
            this.dataGridViewResult.AllowUserToResizeRows = false;
            this.dataGridViewResult.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewResult.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewResult.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnResultPortfolioID,
            this.ColumnResultContentNo,
            this.ColumnResultContentOldNo,
            this.ColumnResultIssueName,
            this.ColumnResultIssueCode,
            this.ColumnResultBuySell,
            this.ColumnResultPrice,
            this.ColumnResultQuantity,
            this.ColumnResultMarketCode,
            this.ColumnResultAccountCode});
            this.dataGridViewResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewResult.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewResult.Name = "dataGridViewResult";
            this.dataGridViewResult.RowHeadersVisible = false;
            this.dataGridViewResult.RowTemplate.Height = 23;
            this.dataGridViewResult.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewResult.Size = new System.Drawing.Size(270, 426);
            this.dataGridViewResult.TabIndex = 2;
            this.dataGridViewResult.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridViewResult_CellFormatting);
            this.dataGridViewResult.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridViewResult_CellValidating);
            this.dataGridViewResult.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewResult_DataError);
            // 
            // ColumnResultPortfolioID
            // 
            this.ColumnResultPortfolioID.DataPropertyName = "PortfolioID";
            this.ColumnResultPortfolioID.HeaderText = "PortfolioID";
            this.ColumnResultPortfolioID.Name = "ColumnResultPortfolioID";
            this.ColumnResultPortfolioID.ReadOnly = true;
            this.ColumnResultPortfolioID.Visible = false;
            // 
            // ColumnResultContentNo
            // 
            this.ColumnResultContentNo.DataPropertyName = "ContentNo";
            this.ColumnResultContentNo.HeaderText = "序号";
            this.ColumnResultContentNo.Name = "ColumnResultContentNo";
            this.ColumnResultContentNo.ReadOnly = true;
            this.ColumnResultContentNo.Width = 39;
            // 
            // ColumnResultContentOldNo
            // 
            this.ColumnResultContentOldNo.DataPropertyName = "ContentNo";
            this.ColumnResultContentOldNo.HeaderText = "自定义交易方案ContentID";
            this.ColumnResultContentOldNo.Name = "ColumnResultContentOldNo";
            this.ColumnResultContentOldNo.ReadOnly = true;
            this.ColumnResultContentOldNo.Visible = false;
            // 
            // ColumnResultIssueName
            // 
            this.ColumnResultIssueName.DataPropertyName = "IssueShortLocalName";
            this.ColumnResultIssueName.HeaderText = "名称";
            this.ColumnResultIssueName.Name = "ColumnResultIssueName";
            this.ColumnResultIssueName.ReadOnly = true;
            this.ColumnResultIssueName.Width = 72;
            // 
            // ColumnResultIssueCode
            // 
            this.ColumnResultIssueCode.DataPropertyName = "IssueCode";
            this.ColumnResultIssueCode.HeaderText = "代码";
            this.ColumnResultIssueCode.Name = "ColumnResultIssueCode";
            this.ColumnResultIssueCode.ReadOnly = true;
            this.ColumnResultIssueCode.Width = 81;
            // 
            // ColumnResultBuySell
            // 
            this.ColumnResultBuySell.DataPropertyName = "BuySell";
            this.ColumnResultBuySell.HeaderText = "买卖";
            this.ColumnResultBuySell.Name = "ColumnResultBuySell";
            this.ColumnResultBuySell.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnResultBuySell.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColumnResultBuySell.Width = 42;
            // 
            // ColumnResultPrice
            // 
            this.ColumnResultPrice.DataPropertyName = "Price";
            this.ColumnResultPrice.HeaderText = "价格";
            this.ColumnResultPrice.Name = "ColumnResultPrice";
            this.ColumnResultPrice.Width = 51;
            // 
            // ColumnResultQuantity
            // 
            this.ColumnResultQuantity.DataPropertyName = "Quantity";
            this.ColumnResultQuantity.HeaderText = "数量";
            this.ColumnResultQuantity.Name = "ColumnResultQuantity";
            this.ColumnResultQuantity.Width = 61;
            // 
            // ColumnResultMarketCode
            // 
            this.ColumnResultMarketCode.DataPropertyName = "MarketCode";
            this.ColumnResultMarketCode.HeaderText = "市场";
            this.ColumnResultMarketCode.Name = "ColumnResultMarketCode";
            this.ColumnResultMarketCode.ReadOnly = true;
            this.ColumnResultMarketCode.Width = 73;
            // 
            // ColumnResultAccountCode
            // 
            this.ColumnResultAccountCode.DataPropertyName = "AccountCode";
            this.ColumnResultAccountCode.HeaderText = "账号";
            this.ColumnResultAccountCode.Items.AddRange(new object[] {
            "111111",
            "222222",
            "333333"});
            this.ColumnResultAccountCode.Name = "ColumnResultAccountCode";
            this.ColumnResultAccountCode.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnResultAccountCode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColumnResultAccountCode.Width = 95;
            // 
            // panelStep3
            // 
            this.panelStep3.Controls.Add(this.dataGridViewParameter);
            this.panelStep3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelStep3.Location = new System.Drawing.Point(0, 0);
            this.panelStep3.Name = "panelStep3";
            this.panelStep3.Padding = new System.Windows.Forms.Padding(10, 9, 10, 9);
            this.panelStep3.Size = new System.Drawing.Size(880, 467);
            this.panelStep3.TabIndex = 4;
            // 
            // dataGridViewParameter
            // 
            this.dataGridViewParameter.AllowUserToAddRows = false;
            this.dataGridViewParameter.AllowUserToDeleteRows = false;
            this.dataGridViewParameter.AllowUserToResizeRows = false;
            this.dataGridViewParameter.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewParameter.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewParameter.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnParameterPortfolioID,
            this.ColumnParameterParameterName,
            this.ColumnParameterValue,
            this.ColumnParameterDefaultValue,
            this.ColumnParameterDescription,
            this.ColumnParameterMinValue,
            this.ColumnParameterMaxValue,
            this.ColumnParameterFieldType});
            this.dataGridViewParameter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewParameter.Location = new System.Drawing.Point(10, 9);
            this.dataGridViewParameter.Name = "dataGridViewParameter";
            this.dataGridViewParameter.RowHeadersVisible = false;
            this.dataGridViewParameter.RowTemplate.Height = 23;
            this.dataGridViewParameter.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewParameter.Size = new System.Drawing.Size(860, 449);
            this.dataGridViewParameter.TabIndex = 4;
            this.dataGridViewParameter.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridViewParameter_CellValidating);
            // 
            // ColumnParameterPortfolioID
            // 
            this.ColumnParameterPortfolioID.DataPropertyName = "PortfolioID";
            this.ColumnParameterPortfolioID.HeaderText = "PortfolioID";
            this.ColumnParameterPortfolioID.Name = "ColumnParameterPortfolioID";
            this.ColumnParameterPortfolioID.ReadOnly = true;
            this.ColumnParameterPortfolioID.Visible = false;
            // 
            // ColumnParameterParameterName
            // 
            this.ColumnParameterParameterName.DataPropertyName = "ParameterName";
            this.ColumnParameterParameterName.HeaderText = "参数名称";
            this.ColumnParameterParameterName.Name = "ColumnParameterParameterName";
            this.ColumnParameterParameterName.ReadOnly = true;
            this.ColumnParameterParameterName.Width = 196;
            // 
            // ColumnParameterValue
            // 
            this.ColumnParameterValue.DataPropertyName = "ParameterValue";
            this.ColumnParameterValue.HeaderText = "参数值";
            this.ColumnParameterValue.Name = "ColumnParameterValue";
            this.ColumnParameterValue.Width = 230;
            // 
            // ColumnParameterDefaultValue
            // 
            this.ColumnParameterDefaultValue.DataPropertyName = "DefalutValue";
            this.ColumnParameterDefaultValue.HeaderText = "默认值";
            this.ColumnParameterDefaultValue.Name = "ColumnParameterDefaultValue";
            this.ColumnParameterDefaultValue.ReadOnly = true;
            this.ColumnParameterDefaultValue.Width = 129;
            // 
            // ColumnParameterDescription
            // 
            this.ColumnParameterDescription.DataPropertyName = "Description";
            this.ColumnParameterDescription.HeaderText = "参数说明";
            this.ColumnParameterDescription.Name = "ColumnParameterDescription";
            this.ColumnParameterDescription.ReadOnly = true;
            // 
            // ColumnParameterMinValue
            // 
            this.ColumnParameterMinValue.DataPropertyName = "MinValue";
            this.ColumnParameterMinValue.HeaderText = "取值最小范围";
            this.ColumnParameterMinValue.Name = "ColumnParameterMinValue";
            this.ColumnParameterMinValue.ReadOnly = true;
            // 
            // ColumnParameterMaxValue
            // 
            this.ColumnParameterMaxValue.DataPropertyName = "MaxValue";
            this.ColumnParameterMaxValue.HeaderText = "取值最大范围";
            this.ColumnParameterMaxValue.Name = "ColumnParameterMaxValue";
            this.ColumnParameterMaxValue.ReadOnly = true;
            // 
            // ColumnParameterFieldType
            // 
            this.ColumnParameterFieldType.DataPropertyName = "FieldType";
            this.ColumnParameterFieldType.HeaderText = "数据类型";
            this.ColumnParameterFieldType.Name = "ColumnParameterFieldType";
            this.ColumnParameterFieldType.ReadOnly = true;
            this.ColumnParameterFieldType.Visible = false;
            // 
            // panelStep4
            // 
            this.panelStep4.Controls.Add(this.dataGridViewSchedule);
            this.panelStep4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelStep4.Location = new System.Drawing.Point(0, 0);
            this.panelStep4.Name = "panelStep4";
            this.panelStep4.Padding = new System.Windows.Forms.Padding(10, 9, 10, 9);
            this.panelStep4.Size = new System.Drawing.Size(880, 467);
            this.panelStep4.TabIndex = 4;
            // 
            // dataGridViewSchedule
            // 
            this.dataGridViewSchedule.AllowUserToAddRows = false;
            this.dataGridViewSchedule.AllowUserToDeleteRows = false;
            this.dataGridViewSchedule.AllowUserToResizeRows = false;
            this.dataGridViewSchedule.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewSchedule.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewSchedule.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnSchedulePortfolioID,
            this.ColumnSchedulePortfolioName,
            this.ColumnScheduleStrategyID,
            this.ColumnScheduleStrategyName,
            this.ColumnScheduleVersionID,
            this.ColumnScheduleOperationType,
            this.ColumnScheduleStartTime,
            this.ColumnScheduleEndTime,
            this.ColumnOverNight});
            this.dataGridViewSchedule.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewSchedule.Location = new System.Drawing.Point(10, 9);
            this.dataGridViewSchedule.Name = "dataGridViewSchedule";
            this.dataGridViewSchedule.ReadOnly = true;
            this.dataGridViewSchedule.RowHeadersVisible = false;
            this.dataGridViewSchedule.RowTemplate.Height = 23;
            this.dataGridViewSchedule.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewSchedule.Size = new System.Drawing.Size(860, 449);
            this.dataGridViewSchedule.TabIndex = 3;
            this.dataGridViewSchedule.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewSchedule_CellDoubleClick);
            this.dataGridViewSchedule.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridViewSchedule_CellFormatting);
            // 
            // ColumnSchedulePortfolioID
            // 
            this.ColumnSchedulePortfolioID.DataPropertyName = "PortfolioID";
            this.ColumnSchedulePortfolioID.HeaderText = "PortfolioID";
            this.ColumnSchedulePortfolioID.Name = "ColumnSchedulePortfolioID";
            this.ColumnSchedulePortfolioID.ReadOnly = true;
            this.ColumnSchedulePortfolioID.Visible = false;
            // 
            // ColumnSchedulePortfolioName
            // 
            this.ColumnSchedulePortfolioName.HeaderText = "交易方案名称";
            this.ColumnSchedulePortfolioName.Name = "ColumnSchedulePortfolioName";
            this.ColumnSchedulePortfolioName.ReadOnly = true;
            this.ColumnSchedulePortfolioName.Width = 170;
            // 
            // ColumnScheduleStrategyID
            // 
            this.ColumnScheduleStrategyID.DataPropertyName = "StrategyID";
            this.ColumnScheduleStrategyID.HeaderText = "策略号";
            this.ColumnScheduleStrategyID.Name = "ColumnScheduleStrategyID";
            this.ColumnScheduleStrategyID.ReadOnly = true;
            this.ColumnScheduleStrategyID.Width = 230;
            // 
            // ColumnScheduleStrategyName
            // 
            this.ColumnScheduleStrategyName.HeaderText = "策略名";
            this.ColumnScheduleStrategyName.Name = "ColumnScheduleStrategyName";
            this.ColumnScheduleStrategyName.ReadOnly = true;
            this.ColumnScheduleStrategyName.Width = 129;
            // 
            // ColumnScheduleVersionID
            // 
            this.ColumnScheduleVersionID.DataPropertyName = "SVNVersion";
            this.ColumnScheduleVersionID.HeaderText = "版本号";
            this.ColumnScheduleVersionID.Name = "ColumnScheduleVersionID";
            this.ColumnScheduleVersionID.ReadOnly = true;
            // 
            // ColumnScheduleOperationType
            // 
            this.ColumnScheduleOperationType.DataPropertyName = "OperationType";
            this.ColumnScheduleOperationType.HeaderText = "启动类型";
            this.ColumnScheduleOperationType.Name = "ColumnScheduleOperationType";
            this.ColumnScheduleOperationType.ReadOnly = true;
            this.ColumnScheduleOperationType.Visible = false;
            this.ColumnScheduleOperationType.Width = 70;
            // 
            // ColumnScheduleStartTime
            // 
            this.ColumnScheduleStartTime.DataPropertyName = "StartSSTime";
            this.ColumnScheduleStartTime.HeaderText = "开始时间";
            this.ColumnScheduleStartTime.Name = "ColumnScheduleStartTime";
            this.ColumnScheduleStartTime.ReadOnly = true;
            this.ColumnScheduleStartTime.Width = 70;
            // 
            // ColumnScheduleEndTime
            // 
            this.ColumnScheduleEndTime.DataPropertyName = "EndSSTime";
            this.ColumnScheduleEndTime.HeaderText = "停止时间";
            this.ColumnScheduleEndTime.Name = "ColumnScheduleEndTime";
            this.ColumnScheduleEndTime.ReadOnly = true;
            this.ColumnScheduleEndTime.Width = 70;
            // 
            // ColumnOverNight
            // 
            this.ColumnOverNight.DataPropertyName = "SSOvernightFlag";
            this.ColumnOverNight.HeaderText = "是否过夜";
            this.ColumnOverNight.Name = "ColumnOverNight";
            this.ColumnOverNight.ReadOnly = true;
            this.ColumnOverNight.Width = 70;
            // 
            // panelStep5
            // 
            this.panelStep5.Controls.Add(this.panelStep5_2);
            this.panelStep5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelStep5.Location = new System.Drawing.Point(0, 0);
            this.panelStep5.Name = "panelStep5";
            this.panelStep5.Padding = new System.Windows.Forms.Padding(10, 9, 10, 9);
            this.panelStep5.Size = new System.Drawing.Size(880, 467);
            this.panelStep5.TabIndex = 4;
            // 
            // panelStep5_2
            // 
            this.panelStep5_2.Controls.Add(this.wndPanel);
            this.panelStep5_2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelStep5_2.Location = new System.Drawing.Point(10, 9);
            this.panelStep5_2.Name = "panelStep5_2";
            this.panelStep5_2.Size = new System.Drawing.Size(860, 449);
            this.panelStep5_2.TabIndex = 3;
            // 
            // wndPanel
            // 
            this.wndPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wndPanel.Location = new System.Drawing.Point(0, 0);
            this.wndPanel.Name = "wndPanel";
            this.wndPanel.Size = new System.Drawing.Size(860, 449);
            this.wndPanel.TabIndex = 0;
            // 
            // panelStep6
            // 
            this.panelStep6.Controls.Add(this.webBrowser1);
            this.panelStep6.Controls.Add(this.richTextBox2);
            this.panelStep6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelStep6.Location = new System.Drawing.Point(0, 0);
            this.panelStep6.Name = "panelStep6";
            this.panelStep6.Padding = new System.Windows.Forms.Padding(10, 9, 10, 9);
            this.panelStep6.Size = new System.Drawing.Size(880, 467);
            this.panelStep6.TabIndex = 4;
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Location = new System.Drawing.Point(10, 9);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 18);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(860, 449);
            this.webBrowser1.TabIndex = 5;
            // 
            // richTextBox2
            // 
            this.richTextBox2.Location = new System.Drawing.Point(10, 9);
            this.richTextBox2.Name = "richTextBox2";
            this.richTextBox2.Size = new System.Drawing.Size(868, 160);
            this.richTextBox2.TabIndex = 4;
            this.richTextBox2.Text = "1.交易方案的基本信息\n。。。\n2.交易方案的品种选择列表\n。。。\n3.交易方案的参数设置列表\n。。。\n4.交易方案的日程设置\n。。。\n5.交易方案查看画面的选择\n。。。\n\n\n";
            // 
            // panelStep7
            // 
            this.panelStep7.Controls.Add(this.label9);
            this.panelStep7.Controls.Add(this.label8);
            this.panelStep7.Controls.Add(this.label7);
            this.panelStep7.Controls.Add(this.label1);
            this.panelStep7.Controls.Add(this.panel7);
            this.panelStep7.Controls.Add(this.checkBoxStep5);
            this.panelStep7.Controls.Add(this.checkBoxStep4);
            this.panelStep7.Controls.Add(this.checkBoxStep3);
            this.panelStep7.Controls.Add(this.checkBoxStep1_2);
            this.panelStep7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelStep7.Location = new System.Drawing.Point(0, 0);
            this.panelStep7.Name = "panelStep7";
            this.panelStep7.Padding = new System.Windows.Forms.Padding(10, 9, 10, 9);
            this.panelStep7.Size = new System.Drawing.Size(880, 467);
            this.panelStep7.TabIndex = 4;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(15, 188);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(143, 12);
            this.label9.TabIndex = 4;
            this.label9.Text = "策略的监控画面的生成...";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(15, 136);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(107, 12);
            this.label8.TabIndex = 4;
            this.label8.Text = "策略的日程设置...";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(15, 83);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(107, 12);
            this.label7.TabIndex = 4;
            this.label7.Text = "策略的参数设置...";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(161, 12);
            this.label1.TabIndex = 4;
            this.label1.Text = "策略的交易方案创建/更新...";
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.progressBar1);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel7.Location = new System.Drawing.Point(10, 443);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(860, 15);
            this.panel7.TabIndex = 3;
            // 
            // progressBar1
            // 
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressBar1.Location = new System.Drawing.Point(0, 0);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(860, 15);
            this.progressBar1.TabIndex = 1;
            // 
            // checkBoxStep5
            // 
            this.checkBoxStep5.AutoSize = true;
            this.checkBoxStep5.Location = new System.Drawing.Point(475, 181);
            this.checkBoxStep5.Name = "checkBoxStep5";
            this.checkBoxStep5.Size = new System.Drawing.Size(144, 16);
            this.checkBoxStep5.TabIndex = 0;
            this.checkBoxStep5.Text = "策略的监控画面的生成";
            this.checkBoxStep5.UseVisualStyleBackColor = true;
            this.checkBoxStep5.Visible = false;
            // 
            // checkBoxStep4
            // 
            this.checkBoxStep4.AutoSize = true;
            this.checkBoxStep4.Location = new System.Drawing.Point(475, 136);
            this.checkBoxStep4.Name = "checkBoxStep4";
            this.checkBoxStep4.Size = new System.Drawing.Size(108, 16);
            this.checkBoxStep4.TabIndex = 0;
            this.checkBoxStep4.Text = "策略的日程设置";
            this.checkBoxStep4.UseVisualStyleBackColor = true;
            this.checkBoxStep4.Visible = false;
            // 
            // checkBoxStep3
            // 
            this.checkBoxStep3.AutoSize = true;
            this.checkBoxStep3.Location = new System.Drawing.Point(475, 90);
            this.checkBoxStep3.Name = "checkBoxStep3";
            this.checkBoxStep3.Size = new System.Drawing.Size(108, 16);
            this.checkBoxStep3.TabIndex = 0;
            this.checkBoxStep3.Text = "策略的参数设置";
            this.checkBoxStep3.UseVisualStyleBackColor = true;
            this.checkBoxStep3.Visible = false;
            // 
            // checkBoxStep1_2
            // 
            this.checkBoxStep1_2.AutoSize = true;
            this.checkBoxStep1_2.Location = new System.Drawing.Point(475, 45);
            this.checkBoxStep1_2.Name = "checkBoxStep1_2";
            this.checkBoxStep1_2.Size = new System.Drawing.Size(162, 16);
            this.checkBoxStep1_2.TabIndex = 0;
            this.checkBoxStep1_2.Text = "策略的交易方案创建/更新";
            this.checkBoxStep1_2.UseVisualStyleBackColor = true;
            this.checkBoxStep1_2.Visible = false;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "*.CSV";
            this.openFileDialog1.FileName = "Export.csv";
            this.openFileDialog1.Filter = "CSV files (*.CSV)|*.CSV";
            // 
            // columnHeaderFieldName
            // 
            this.columnHeaderFieldName.Text = "参数名称";
            this.columnHeaderFieldName.Width = 165;
            // 
            // columnHeaderFieldValue
            // 
            this.columnHeaderFieldValue.Text = "参数值";
            this.columnHeaderFieldValue.Width = 110;
            // 
            // columnHeaderDefautValue
            // 
            this.columnHeaderDefautValue.Text = "默认值";
            this.columnHeaderDefautValue.Width = 61;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "参数说明";
            this.columnHeader8.Width = 300;
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "取值范围最小值";
            this.columnHeader11.Width = 102;
            // 
            // columnHeader12
            // 
            this.columnHeader12.Text = "取值范围最大值";
            this.columnHeader12.Width = 111;
            // 
            // panelStep0
            // 
            this.panelStep0.Controls.Add(this.splitContainerStep0);
            this.panelStep0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelStep0.Location = new System.Drawing.Point(0, 0);
            this.panelStep0.Name = "panelStep0";
            this.panelStep0.Size = new System.Drawing.Size(880, 467);
            this.panelStep0.TabIndex = 5;
            // 
            // splitContainerStep0
            // 
            this.splitContainerStep0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerStep0.Location = new System.Drawing.Point(0, 0);
            this.splitContainerStep0.Name = "splitContainerStep0";
            this.splitContainerStep0.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerStep0.Panel1
            // 
            this.splitContainerStep0.Panel1.Controls.Add(this.glacialListStrategy);
            // 
            // splitContainerStep0.Panel2
            // 
            this.splitContainerStep0.Panel2.Controls.Add(this.glacialListManage);
            this.splitContainerStep0.Size = new System.Drawing.Size(880, 467);
            this.splitContainerStep0.SplitterDistance = 232;
            this.splitContainerStep0.TabIndex = 9;
            // 
            // glacialListStrategy
            // 
            this.glacialListStrategy.AllowColumnResize = true;
            this.glacialListStrategy.AllowMultiselect = false;
            this.glacialListStrategy.AlternateBackground = System.Drawing.Color.DarkMagenta;
            this.glacialListStrategy.AlternatingColors = false;
            this.glacialListStrategy.AutoHeight = false;
            this.glacialListStrategy.BackColor = System.Drawing.SystemColors.ControlText;
            this.glacialListStrategy.BackgroundStretchToFit = true;
            glColumn1.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            glColumn1.CheckBoxes = false;
            glColumn1.DecimalDigit = 0;
            glColumn1.ImageIndex = -1;
            glColumn1.Name = "Column1";
            glColumn1.NumericSort = false;
            glColumn1.RowTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glColumn1.Text = "策略名";
            glColumn1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            glColumn1.Width = 200;
            glColumn2.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            glColumn2.CheckBoxes = false;
            glColumn2.DecimalDigit = 0;
            glColumn2.ImageIndex = -1;
            glColumn2.Name = "Column2";
            glColumn2.NumericSort = false;
            glColumn2.RowTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glColumn2.Text = "策略号";
            glColumn2.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            glColumn2.Width = 250;
            glColumn3.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            glColumn3.CheckBoxes = false;
            glColumn3.DecimalDigit = 0;
            glColumn3.ImageIndex = -1;
            glColumn3.Name = "Column3";
            glColumn3.NumericSort = false;
            glColumn3.RowTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glColumn3.Text = "分类";
            glColumn3.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            glColumn3.Width = 200;
            glColumn4.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            glColumn4.CheckBoxes = false;
            glColumn4.DecimalDigit = 0;
            glColumn4.ImageIndex = -1;
            glColumn4.Name = "Column4";
            glColumn4.NumericSort = false;
            glColumn4.RowTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glColumn4.Text = "概要";
            glColumn4.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            glColumn4.Width = 150;
            this.glacialListStrategy.Columns.AddRange(new GlacialComponents.Controls.GLColumn[] {
            glColumn1,
            glColumn2,
            glColumn3,
            glColumn4});
            this.glacialListStrategy.ControlStyle = GlacialComponents.Controls.GLControlStyles.SuperFlat;
            this.glacialListStrategy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.glacialListStrategy.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.glacialListStrategy.ForeColor = System.Drawing.Color.Aqua;
            this.glacialListStrategy.FullRowSelect = true;
            this.glacialListStrategy.GridColor = System.Drawing.Color.Maroon;
            this.glacialListStrategy.GridLines = GlacialComponents.Controls.GLGridLines.gridBoth;
            this.glacialListStrategy.GridLineStyle = GlacialComponents.Controls.GLGridLineStyles.gridNone;
            this.glacialListStrategy.GridTypes = GlacialComponents.Controls.GLGridTypes.gridAlways;
            this.glacialListStrategy.HeaderHeight = 22;
            this.glacialListStrategy.HeaderVisible = true;
            this.glacialListStrategy.HeaderWordWrap = false;
            this.glacialListStrategy.HotColumnTracking = false;
            this.glacialListStrategy.HotItemTracking = false;
            this.glacialListStrategy.HotTrackingColor = System.Drawing.Color.LightGray;
            this.glacialListStrategy.HoverEvents = false;
            this.glacialListStrategy.HoverTime = 1;
            this.glacialListStrategy.ImageList = null;
            this.glacialListStrategy.ItemHeight = 20;
            this.glacialListStrategy.ItemWordWrap = false;
            this.glacialListStrategy.Location = new System.Drawing.Point(0, 0);
            this.glacialListStrategy.Name = "glacialListStrategy";
            this.glacialListStrategy.RightButtonMenu = null;
            this.glacialListStrategy.Selectable = true;
            this.glacialListStrategy.SelectedTextColor = System.Drawing.Color.White;
            this.glacialListStrategy.SelectionColor = System.Drawing.Color.DimGray;
            this.glacialListStrategy.ShowBorder = false;
            this.glacialListStrategy.ShowFocusRect = false;
            this.glacialListStrategy.Size = new System.Drawing.Size(880, 232);
            this.glacialListStrategy.SortType = GlacialComponents.Controls.SortTypes.InsertionSort;
            this.glacialListStrategy.SuperFlatHeaderColor = System.Drawing.Color.Black;
            this.glacialListStrategy.TabIndex = 8;
            this.glacialListStrategy.Text = "glacialList2";
            this.glacialListStrategy.MouseClick += new System.Windows.Forms.MouseEventHandler(this.glacialListStrategy_MouseClick);
            // 
            // glacialListManage
            // 
            this.glacialListManage.AllowColumnResize = true;
            this.glacialListManage.AllowMultiselect = false;
            this.glacialListManage.AlternateBackground = System.Drawing.Color.DarkMagenta;
            this.glacialListManage.AlternatingColors = false;
            this.glacialListManage.AutoHeight = false;
            this.glacialListManage.BackColor = System.Drawing.SystemColors.ControlText;
            this.glacialListManage.BackgroundStretchToFit = true;
            glColumn5.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            glColumn5.CheckBoxes = false;
            glColumn5.DecimalDigit = 0;
            glColumn5.ImageIndex = -1;
            glColumn5.Name = "Column1";
            glColumn5.NumericSort = false;
            glColumn5.RowTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glColumn5.Text = "策略号";
            glColumn5.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            glColumn5.Width = 250;
            glColumn6.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            glColumn6.CheckBoxes = false;
            glColumn6.DecimalDigit = 0;
            glColumn6.ImageIndex = -1;
            glColumn6.Name = "Column2";
            glColumn6.NumericSort = false;
            glColumn6.RowTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glColumn6.Text = "策略名";
            glColumn6.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            glColumn6.Width = 150;
            glColumn7.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            glColumn7.CheckBoxes = false;
            glColumn7.DecimalDigit = 0;
            glColumn7.ImageIndex = -1;
            glColumn7.Name = "Column3";
            glColumn7.NumericSort = false;
            glColumn7.RowTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glColumn7.Text = "发布号";
            glColumn7.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            glColumn7.Width = 100;
            glColumn8.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            glColumn8.CheckBoxes = false;
            glColumn8.DecimalDigit = 0;
            glColumn8.ImageIndex = -1;
            glColumn8.Name = "Column4";
            glColumn8.NumericSort = false;
            glColumn8.RowTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glColumn8.Text = "发布类型";
            glColumn8.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            glColumn8.Width = 100;
            glColumn9.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            glColumn9.CheckBoxes = false;
            glColumn9.DecimalDigit = 0;
            glColumn9.ImageIndex = -1;
            glColumn9.Name = "Column6";
            glColumn9.NumericSort = false;
            glColumn9.RowTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glColumn9.Text = "发布说明";
            glColumn9.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            glColumn9.Width = 200;
            this.glacialListManage.Columns.AddRange(new GlacialComponents.Controls.GLColumn[] {
            glColumn5,
            glColumn6,
            glColumn7,
            glColumn8,
            glColumn9});
            this.glacialListManage.ControlStyle = GlacialComponents.Controls.GLControlStyles.SuperFlat;
            this.glacialListManage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.glacialListManage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.glacialListManage.ForeColor = System.Drawing.Color.Aqua;
            this.glacialListManage.FullRowSelect = true;
            this.glacialListManage.GridColor = System.Drawing.Color.Maroon;
            this.glacialListManage.GridLines = GlacialComponents.Controls.GLGridLines.gridBoth;
            this.glacialListManage.GridLineStyle = GlacialComponents.Controls.GLGridLineStyles.gridNone;
            this.glacialListManage.GridTypes = GlacialComponents.Controls.GLGridTypes.gridAlways;
            this.glacialListManage.HeaderHeight = 22;
            this.glacialListManage.HeaderVisible = true;
            this.glacialListManage.HeaderWordWrap = false;
            this.glacialListManage.HotColumnTracking = false;
            this.glacialListManage.HotItemTracking = false;
            this.glacialListManage.HotTrackingColor = System.Drawing.Color.LightGray;
            this.glacialListManage.HoverEvents = false;
            this.glacialListManage.HoverTime = 1;
            this.glacialListManage.ImageList = null;
            this.glacialListManage.ItemHeight = 20;
            this.glacialListManage.ItemWordWrap = false;
            this.glacialListManage.Location = new System.Drawing.Point(0, 0);
            this.glacialListManage.Name = "glacialListManage";
            this.glacialListManage.RightButtonMenu = null;
            this.glacialListManage.Selectable = true;
            this.glacialListManage.SelectedTextColor = System.Drawing.Color.White;
            this.glacialListManage.SelectionColor = System.Drawing.Color.DimGray;
            this.glacialListManage.ShowBorder = false;
            this.glacialListManage.ShowFocusRect = false;
            this.glacialListManage.Size = new System.Drawing.Size(880, 231);
            this.glacialListManage.SortType = GlacialComponents.Controls.SortTypes.InsertionSort;
            this.glacialListManage.SuperFlatHeaderColor = System.Drawing.Color.Black;
            this.glacialListManage.TabIndex = 7;
            this.glacialListManage.Text = "CustomModelglacialList";
            // 
            // smItem3
            // 
            this.smItem3.Description = "1.显示套利持仓";
            this.smItem3.Dock = System.Windows.Forms.DockStyle.Top;
            this.smItem3.Font = new System.Drawing.Font("宋体", 9F);
            this.smItem3.Image = null;
            this.smItem3.ImagePath = "";
            this.smItem3.Index = 0;
            this.smItem3.isChecked = false;
            this.smItem3.Location = new System.Drawing.Point(0, 216);
            this.smItem3.Name = "smItem3";
            this.smItem3.Size = new System.Drawing.Size(860, 108);
            this.smItem3.TabIndex = 0;
            this.smItem3.XmlPath = "";
            // 
            // smItem2
            // 
            this.smItem2.Description = "1.显示套利持仓以及自动套利参数";
            this.smItem2.Dock = System.Windows.Forms.DockStyle.Top;
            this.smItem2.Font = new System.Drawing.Font("宋体", 9F);
            this.smItem2.Image = null;
            this.smItem2.ImagePath = "";
            this.smItem2.Index = 0;
            this.smItem2.isChecked = false;
            this.smItem2.Location = new System.Drawing.Point(0, 108);
            this.smItem2.Name = "smItem2";
            this.smItem2.Size = new System.Drawing.Size(860, 108);
            this.smItem2.TabIndex = 0;
            this.smItem2.XmlPath = "";
            // 
            // smItem1
            // 
            this.smItem1.Description = "1.显示相关品种的分钟K线以及价差曲线\n2.显示套利持仓以及自动套利参数";
            this.smItem1.Dock = System.Windows.Forms.DockStyle.Top;
            this.smItem1.Font = new System.Drawing.Font("宋体", 9F);
            this.smItem1.Image = ((System.Drawing.Image)(resources.GetObject("smItem1.Image")));
            this.smItem1.ImagePath = "";
            this.smItem1.Index = 0;
            this.smItem1.isChecked = true;
            this.smItem1.Location = new System.Drawing.Point(0, 0);
            this.smItem1.Name = "smItem1";
            this.smItem1.Size = new System.Drawing.Size(860, 108);
            this.smItem1.TabIndex = 0;
            this.smItem1.XmlPath = "";
            // 
            // FastTransactionWinzard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(880, 507);
            this.Controls.Add(this.panelStep1);
            this.Controls.Add(this.panelStep2);
            this.Controls.Add(this.panelStep5);
            this.Controls.Add(this.panelStep0);
            this.Controls.Add(this.panelStep7);
            this.Controls.Add(this.panelStep3);
            this.Controls.Add(this.panelStep4);
            this.Controls.Add(this.panelStep6);
            this.Controls.Add(this.panelButtom);
            this.Font = new System.Drawing.Font("宋体", 9F);
            this.KeyPreview = true;
            this.Name = "FastTransactionWinzard";
            this.Text = "编辑交易方案 第一步：基本信息";
            this.Load += new System.EventHandler(this.StrategyInstanceWinzard_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.StrategyInstanceWinzard_KeyUp);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FastTransactionWinzard_FormClosing);
            this.panelButtom.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panelStep1.ResumeLayout(false);
            this.splitContainerStep1.Panel1.ResumeLayout(false);
            this.splitContainerStep1.ResumeLayout(false);
            this.panelStep1_L2.ResumeLayout(false);
            this.panelStep1_L2.PerformLayout();
            this.panelStep2.ResumeLayout(false);
            this.splitContainerStep2.Panel1.ResumeLayout(false);
            this.splitContainerStep2.Panel2.ResumeLayout(false);
            this.splitContainerStep2.Panel2.PerformLayout();
            this.splitContainerStep2.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPageTemplate.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMarket)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.panelL2_portfolioBack.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPortfolio)).EndInit();
            this.tabPage1.ResumeLayout(false);
            this.panelStep2_L1.ResumeLayout(false);
            this.panelStep2_L3.ResumeLayout(false);
            this.panelStep2_L3.PerformLayout();
            this.panelStep2_L2.ResumeLayout(false);
            this.splitContainerStep2_Right.Panel1.ResumeLayout(false);
            this.splitContainerStep2_Right.Panel2.ResumeLayout(false);
            this.splitContainerStep2_Right.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPortfolioItmes)).EndInit();
            this.panelSetp2_CenterButton.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewResult)).EndInit();
            this.panelStep3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewParameter)).EndInit();
            this.panelStep4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSchedule)).EndInit();
            this.panelStep5.ResumeLayout(false);
            this.panelStep5_2.ResumeLayout(false);
            this.panelStep6.ResumeLayout(false);
            this.panelStep7.ResumeLayout(false);
            this.panelStep7.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panelStep0.ResumeLayout(false);
            this.splitContainerStep0.Panel1.ResumeLayout(false);
            this.splitContainerStep0.Panel2.ResumeLayout(false);
            this.splitContainerStep0.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panelButtom;
        private System.Windows.Forms.Button buttonEditSchedule;
        private System.Windows.Forms.Button buttonDeleteSchedule;
        private System.Windows.Forms.Button buttonAddSchedule;
        private System.Windows.Forms.Button buttonDefaultParameter;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button buttonResetSMXml;
        private System.Windows.Forms.Label labelMessage;
        private System.Windows.Forms.Button buttonFinish;
        private System.Windows.Forms.Button buttonNext;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonPre;
        private System.Windows.Forms.Panel panelStep1;
        private System.Windows.Forms.SplitContainer splitContainerStep1;
        private System.Windows.Forms.Panel panelStep1_L2;
        private System.Windows.Forms.RichTextBox textBoxVersionDescription;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBoxStrategyName;
        private System.Windows.Forms.TextBox textBoxPortfolioName;
        private System.Windows.Forms.ComboBox comboBoxStrategyPublicType;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.ComboBox comboBoxStrategyVersions;
        private System.Windows.Forms.Label labelPortfolioID;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label labelStrategyID;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panelStep2;
        private System.Windows.Forms.SplitContainer splitContainerStep2;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageTemplate;
        private System.Windows.Forms.DataGridView dataGridViewMarket;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn MarketCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn MarketAbbrName;
        private System.Windows.Forms.DataGridViewTextBoxColumn MarketAbbrLocalName;
        private System.Windows.Forms.DataGridViewTextBoxColumn MarketShortName;
        private System.Windows.Forms.DataGridViewTextBoxColumn MarketLongName;
        private System.Windows.Forms.DataGridViewTextBoxColumn MarketLongLocalName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2timestamp1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Panel panelL2_portfolioBack;
        private System.Windows.Forms.DataGridView dataGridViewPortfolio;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumnPortfolioID;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Panel panelStep2_L1;
        private System.Windows.Forms.Panel panelStep2_L3;
        private System.Windows.Forms.TextBox textBoxSCVFilePath;
        private System.Windows.Forms.Panel panelStep2_L2;
        private System.Windows.Forms.Button buttonGetCSVFilePath;
        private System.Windows.Forms.TextBox textBoxPortfolioFilter;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox textBoxFilter;
        private System.Windows.Forms.SplitContainer splitContainerStep2_Right;
        private System.Windows.Forms.DataGridView dataGridViewLeft;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnMarketIssueCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnMarketIssueShortLocalName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnMarketIssueShortName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnMarketProductCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnMarketPriorMarket;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnMarketUnderlyingAssetCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2timestamp;
        private System.Windows.Forms.DataGridView dataGridViewPortfolioItmes;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCustomPortfolioID;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCustomContentNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCustomIssueName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCustomIssueCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCustomBuySell;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCustomPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCustomQuantity;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCustomMarketCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCustomAccountCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.Panel panelSetp2_CenterButton;
        private System.Windows.Forms.Button buttonToLeft;
        private System.Windows.Forms.Button buttonToRight;
        private System.Windows.Forms.Button buttonAllToRight;
        private System.Windows.Forms.Button buttonAllToLeft;
        private System.Windows.Forms.DataGridView dataGridViewResult;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnResultPortfolioID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnResultContentNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnResultContentOldNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnResultIssueName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnResultIssueCode;
        private System.Windows.Forms.DataGridViewComboBoxColumn ColumnResultBuySell;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnResultPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnResultQuantity;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnResultMarketCode;
        private System.Windows.Forms.DataGridViewComboBoxColumn ColumnResultAccountCode;
        private System.Windows.Forms.Panel panelStep3;
        private System.Windows.Forms.DataGridView dataGridViewParameter;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnParameterPortfolioID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnParameterParameterName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnParameterValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnParameterDefaultValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnParameterDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnParameterMinValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnParameterMaxValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnParameterFieldType;
        private System.Windows.Forms.Panel panelStep4;
        private System.Windows.Forms.DataGridView dataGridViewSchedule;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSchedulePortfolioID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSchedulePortfolioName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnScheduleStrategyID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnScheduleStrategyName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnScheduleVersionID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnScheduleOperationType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnScheduleStartTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnScheduleEndTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnOverNight;
        private System.Windows.Forms.Panel panelStep5;
        private System.Windows.Forms.Panel panelStep5_2;
        private SMLibrary.SMGui.CustomerControls.PreViewPanel wndPanel;
        private System.Windows.Forms.Panel panelStep6;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private System.Windows.Forms.RichTextBox richTextBox2;
        private System.Windows.Forms.Panel panelStep7;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.CheckBox checkBoxStep5;
        private System.Windows.Forms.CheckBox checkBoxStep4;
        private System.Windows.Forms.CheckBox checkBoxStep3;
        private System.Windows.Forms.CheckBox checkBoxStep1_2;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ColumnHeader columnHeaderFieldName;
        private System.Windows.Forms.ColumnHeader columnHeaderFieldValue;
        private System.Windows.Forms.ColumnHeader columnHeaderDefautValue;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.ColumnHeader columnHeader11;
        private System.Windows.Forms.ColumnHeader columnHeader12;
        private System.Windows.Forms.Panel panelStep0;
        private System.Windows.Forms.SplitContainer splitContainerStep0;
        private GlacialComponents.Controls.GlacialList glacialListStrategy;
        private GlacialComponents.Controls.GlacialList glacialListManage;
        private SMItem smItem3;
        private SMItem smItem2;
        private SMItem smItem1;
        private System.Drawing.SizeF AutoScaleDimensions;
    }
}
