/*
 * Copies selected template portfolio strategies to a list of users, step by step, using SQL
 * inserts and request/response messages. The OK button sizes the progress bar and calls DoCopy.
 * DoCopy works through every user in DVUsers and every row in DrsPSV: it resolves a target
 * portfolio ID, then runs each of up to six steps whose part box is ticked. Each step's paired
 * no-prompt box decides whether it runs at once or only after an InsertConfirmDialog is accepted.
 * Every step reports through CopyCallBack, queued with BeginInvoke, which marks the step's label
 * with an image and appends a log line. DVUsers, DrsPSV and UserIDTemplate must be set before OK
 * is pressed.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using DataAccess.Data;
using LuaFrameWork;
using LuaFrameWork.SCSMessage;
using LuaFrameWork.SMGui.Common;
using log4net;

namespace RaltaVo.Dialogs.Fast
{
    /// <summary>
    /// Copy Strategy Process.
    /// </summary>
    public class CopyStrategyProcessForm : BaseParentForm
    {
        /// <summary>
        /// Container for components that need disposal, such as imageListProcess; Dispose releases
        /// it together with the form.
        /// </summary>
        private IContainer components;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        /// <summary>
        /// Master box over the no-prompt boxes. Ticking or clearing it sets all six the same way,
        /// and checkBoPartCheckItem_CheckedChanged moves it back to Checked, Unchecked or
        /// Indeterminate as the individual boxes change.
        /// </summary>
        private CheckBox checkBoxPartCheckAll;
        /// <summary>
        /// Each PartN box decides whether step N runs at all in DoCopy. Its PartNCheck partner
        /// decides whether the step runs directly (ticked) or first asks through
        /// InsertConfirmDialog (clear).
        /// </summary>
        private CheckBox checkBoxPart2CheckParameter;
        private CheckBox checkBoxPart2Parameter;
        private CheckBox checkBoxPart1CheckTemplate;
        private CheckBox checkBoxPart1Template;
        private CheckBox checkBoxPart5CheckXml;
        private CheckBox checkBoxPart5Xml;
        private CheckBox checkBoxPart4CheckLuaVesion;
        private CheckBox checkBoxPart4LuaVesion;
        private CheckBox checkBoxPart3CheckSchedule;
        private CheckBox checkBoxPart3Schedule;
        private CheckBox checkBoxPart6PageOrder;
        private CheckBox checkBoxPart6CheckPageOrder;
        private Label label7;
        private Label label6;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label label2;
        /// <summary>
        /// Maximum is set to users times selected rows in buttonOK_Click. DoCopy adds one tick
        /// after each user and row pair.
        /// </summary>
        private ProgressBar progressBar1;
        /// <summary>
        /// Receives one line for each step result CopyCallBack handles; the begin and complete
        /// messages add nothing here.
        /// </summary>
        private RichTextBox richTextBoxLog;
        private Button buttonOK;
        private Button buttonCancel;
        private Label labelOrderPage;
        private Label labelStrategyXml;
        private Label labelLuaVersion;
        private Label labelSchedule;
        private Label labelParameter;
        private Label labelPortfolio;
        /// <summary>
        /// Holds three images at indexes 0, 1 and 2, keyed Success, Faild and Infomation.
        /// CopyCallBack uses a step's result code directly as the index, so 0 shows success, 1
        /// failure and 2 the information image for a partly successful step; -1 clears the image.
        /// </summary>
        private ImageList imageListProcess;
        /// <summary>
        /// Master box over the six part boxes; it follows the same three-state rules as
        /// checkBoxPartCheckAll.
        /// </summary>
        private CheckBox checkBoxPartAll;
        private GroupBox groupBox3;
        private Label label8;
        /// <summary>
        /// Checked by default, so GetNewPortfolioID builds new IDs from the template ID and the
        /// user ID unless radioButtonDefault is chosen.
        /// </summary>
        private RadioButton radioButtonPortfolioIDUserID;
        private RadioButton radioButtonDefault;
        private Label label1;
        private CheckBox checkBox2;
        private CheckBox checkBox1;
        /// <summary>
        /// Target users. Each row must have a UserID column, which DoCopy trims before use. DoCopy
        /// returns at once when this is null.
        /// </summary>
        private DataView m_dvUsers;
        /// <summary>
        /// Template rows picked in a grid. Each row must carry PortfolioID, PortfolioCode,
        /// StrategyID, StrategyName and SVNVersion cells, which DoCopy reads and trims for every
        /// user.
        /// </summary>
        private DataGridViewSelectedRowCollection m_drsPSV;
        private Thread m_subThread;

        /// <summary>
        /// Replaces the base form's log with a logger named after this form's declaring type.
        /// </summary>
        protected readonly new ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// User who owns the template portfolios. Steps 1 and 5 read from this user, and the dialog
        /// shows it in every prompting step except step 6, which uses the target user.
        /// </summary>
        private string m_userIDTemplate = "";
        /// <summary>
        /// Set by Submit to the Details of a successful G27 reply.
        /// </summary>
        private string m_versionTree = "";
        /// <summary>
        /// Signature of CopyCallBack, so DoCopy can queue it with BeginInvoke; stup carries the
        /// step number and result the image index.
        /// </summary>
        private delegate void CopyMessageHander(string userID, string message, int stup, int result);
        /// <summary>
        /// Table access objects shared by all copy steps. Each step sends SQL through
        /// ModifyTableSyncDBLib or reads rows through QueryTableSyncDBData, always with
        /// CallBackClass.ClientSession.
        /// </summary>
        private DTSUserPortfolioStrategyTable m_portfolioStrategyAccess = new DTSUserPortfolioStrategyTable();
        private DTSStrategyScheduleTableAccess m_strategyScheduleAccess = new DTSStrategyScheduleTableAccess();
        private DTSUserLayoutTableAccess m_userLayoutAccess = new DTSUserLayoutTableAccess();
        private PortfolioTableAccess m_portfolioTableAccess = new PortfolioTableAccess();
        private PortfolioPageTableAccess m_portfolioPageTableAccess = new PortfolioPageTableAccess();
        private PortfolioContentTableAccess m_portfolioContentAccess = new PortfolioContentTableAccess();

        #region Public Properties
        /// <summary>
        /// Source user for the copy; starts as an empty string.
        /// </summary>
        public string UserIDTemplate
        {
            set { m_userIDTemplate = value; }
            get { return m_userIDTemplate; }
        }

        /// <summary>
        /// Users to receive the copies. buttonOK_Click reads its Count, so it must be set first.
        /// </summary>
        public DataView DVUsers
        {
            set { m_dvUsers = value; }
            get { return m_dvUsers; }
        }

        /// <summary>
        /// Selected template rows. buttonOK_Click reads its Count and DoCopy iterates it for every
        /// user, so it must be set before OK is pressed.
        /// </summary>
        public DataGridViewSelectedRowCollection DrsPSV
        {
            set { m_drsPSV = value; }
            get { return m_drsPSV; }
        }
        #endregion


        /// <summary>
        /// Only builds the controls; the caller supplies the data through the three properties
        /// afterwards.
        /// </summary>
        public CopyStrategyProcessForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Releases the designer components before the base form disposes itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates, places and wires the controls. The part boxes share
        /// checkBoPartItem_CheckedChanged and the no-prompt boxes share
        /// checkBoPartCheckItem_CheckedChanged, which keep the two master boxes in step. OK runs
        /// buttonOK_Click, Cancel closes through CancelButton, and the form wires Load and
        /// FormClosing.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CopyStrategyProcessForm));
            groupBox1 = new GroupBox();
            labelOrderPage = new Label();
            imageListProcess = new ImageList(components);
            label7 = new Label();
            labelStrategyXml = new Label();
            label6 = new Label();
            labelLuaVersion = new Label();
            label5 = new Label();
            labelSchedule = new Label();
            label4 = new Label();
            labelParameter = new Label();
            labelPortfolio = new Label();
            label3 = new Label();
            label2 = new Label();
            groupBox2 = new GroupBox();
            checkBoxPart6CheckPageOrder = new CheckBox();
            checkBoxPart5CheckXml = new CheckBox();
            checkBoxPart6PageOrder = new CheckBox();
            checkBoxPart5Xml = new CheckBox();
            checkBoxPart4CheckLuaVesion = new CheckBox();
            checkBoxPart4LuaVesion = new CheckBox();
            checkBoxPart3CheckSchedule = new CheckBox();
            checkBoxPart3Schedule = new CheckBox();
            checkBoxPart2CheckParameter = new CheckBox();
            checkBoxPart2Parameter = new CheckBox();
            checkBoxPart1CheckTemplate = new CheckBox();
            checkBoxPart1Template = new CheckBox();
            checkBoxPartAll = new CheckBox();
            checkBoxPartCheckAll = new CheckBox();
            progressBar1 = new ProgressBar();
            richTextBoxLog = new RichTextBox();
            buttonOK = new Button();
            buttonCancel = new Button();
            groupBox3 = new GroupBox();
            radioButtonDefault = new RadioButton();
            radioButtonPortfolioIDUserID = new RadioButton();
            label1 = new Label();
            label8 = new Label();
            checkBox1 = new CheckBox();
            checkBox2 = new CheckBox();
            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            groupBox3.SuspendLayout();
            SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(label8);
            groupBox1.Controls.Add(labelOrderPage);
            groupBox1.Controls.Add(label7);
            groupBox1.Controls.Add(labelStrategyXml);
            groupBox1.Controls.Add(label6);
            groupBox1.Controls.Add(labelLuaVersion);
            groupBox1.Controls.Add(label5);
            groupBox1.Controls.Add(labelSchedule);
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(labelParameter);
            groupBox1.Controls.Add(labelPortfolio);
            groupBox1.Controls.Add(label3);
            groupBox1.Controls.Add(label2);
            groupBox1.Location = new Point(12, 74);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(591, 162);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "导入列表";
            // 
            // labelOrderPage
            // 
            labelOrderPage.AutoSize = true;
            labelOrderPage.ImageAlign = ContentAlignment.MiddleLeft;
            labelOrderPage.ImageList = imageListProcess;
            labelOrderPage.Location = new Point(90, 120);
            labelOrderPage.Name = "labelOrderPage";
            labelOrderPage.Size = new Size(221, 12);
            labelOrderPage.TabIndex = 1;
            labelOrderPage.Text = "          \"快捷交易\"页(PageOrder=-1)";
            // 
            // imageListProcess
            // 
            imageListProcess.ImageStream = (ImageListStreamer)resources.GetObject("imageListProcess.ImageStream");
            imageListProcess.TransparentColor = Color.Transparent;
            imageListProcess.Images.SetKeyName(0, "Success.png");
            imageListProcess.Images.SetKeyName(1, "Faild.png");
            imageListProcess.Images.SetKeyName(2, "Infomation.png");
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new Point(22, 120);
            label7.Name = "label7";
            label7.Size = new Size(17, 12);
            label7.TabIndex = 1;
            label7.Text = "6.";
            // 
            // labelStrategyXml
            // 
            labelStrategyXml.AutoSize = true;
            labelStrategyXml.ImageAlign = ContentAlignment.MiddleLeft;
            labelStrategyXml.ImageList = imageListProcess;
            labelStrategyXml.Location = new Point(90, 100);
            labelStrategyXml.Name = "labelStrategyXml";
            labelStrategyXml.Size = new Size(107, 12);
            labelStrategyXml.TabIndex = 1;
            labelStrategyXml.Text = "          策略XML";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(22, 100);
            label6.Name = "label6";
            label6.Size = new Size(17, 12);
            label6.TabIndex = 1;
            label6.Text = "5.";
            // 
            // labelLuaVersion
            // 
            labelLuaVersion.AutoSize = true;
            labelLuaVersion.ImageAlign = ContentAlignment.MiddleLeft;
            labelLuaVersion.ImageList = imageListProcess;
            labelLuaVersion.Location = new Point(90, 79);
            labelLuaVersion.Name = "labelLuaVersion";
            labelLuaVersion.Size = new Size(107, 12);
            labelLuaVersion.TabIndex = 1;
            labelLuaVersion.Text = "          策略LUA";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(22, 79);
            label5.Name = "label5";
            label5.Size = new Size(17, 12);
            label5.TabIndex = 1;
            label5.Text = "4.";
            // 
            // labelSchedule
            // 
            labelSchedule.AutoSize = true;
            labelSchedule.ImageAlign = ContentAlignment.MiddleLeft;
            labelSchedule.ImageList = imageListProcess;
            labelSchedule.Location = new Point(90, 59);
            labelSchedule.Name = "labelSchedule";
            labelSchedule.Size = new Size(113, 12);
            labelSchedule.TabIndex = 1;
            labelSchedule.Text = "          策略日程";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(22, 59);
            label4.Name = "label4";
            label4.Size = new Size(17, 12);
            label4.TabIndex = 1;
            label4.Text = "3.";
            // 
            // labelParameter
            // 
            labelParameter.AutoSize = true;
            labelParameter.ImageAlign = ContentAlignment.MiddleLeft;
            labelParameter.ImageList = imageListProcess;
            labelParameter.Location = new Point(90, 39);
            labelParameter.Name = "labelParameter";
            labelParameter.Size = new Size(113, 12);
            labelParameter.TabIndex = 1;
            labelParameter.Text = "          参数列表";
            // 
            // labelPortfolio
            // 
            labelPortfolio.AutoSize = true;
            labelPortfolio.ImageAlign = ContentAlignment.MiddleLeft;
            labelPortfolio.ImageList = imageListProcess;
            labelPortfolio.Location = new Point(90, 18);
            labelPortfolio.Name = "labelPortfolio";
            labelPortfolio.Size = new Size(263, 12);
            labelPortfolio.TabIndex = 1;
            labelPortfolio.Text = "          交易方案设置(交易方案名,品种列表)";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(22, 39);
            label3.Name = "label3";
            label3.Size = new Size(17, 12);
            label3.TabIndex = 1;
            label3.Text = "2.";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(22, 18);
            label2.Name = "label2";
            label2.Size = new Size(17, 12);
            label2.TabIndex = 1;
            label2.Text = "1.";
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(checkBox2);
            groupBox2.Controls.Add(checkBoxPart6CheckPageOrder);
            groupBox2.Controls.Add(checkBox1);
            groupBox2.Controls.Add(checkBoxPart5CheckXml);
            groupBox2.Controls.Add(checkBoxPart6PageOrder);
            groupBox2.Controls.Add(checkBoxPart5Xml);
            groupBox2.Controls.Add(checkBoxPart4CheckLuaVesion);
            groupBox2.Controls.Add(checkBoxPart4LuaVesion);
            groupBox2.Controls.Add(checkBoxPart3CheckSchedule);
            groupBox2.Controls.Add(checkBoxPart3Schedule);
            groupBox2.Controls.Add(checkBoxPart2CheckParameter);
            groupBox2.Controls.Add(checkBoxPart2Parameter);
            groupBox2.Controls.Add(checkBoxPart1CheckTemplate);
            groupBox2.Controls.Add(checkBoxPart1Template);
            groupBox2.Controls.Add(checkBoxPartAll);
            groupBox2.Controls.Add(checkBoxPartCheckAll);
            groupBox2.Location = new Point(12, 256);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(591, 194);
            groupBox2.TabIndex = 0;
            groupBox2.TabStop = false;
            groupBox2.Text = "模式";
            // 
            // checkBoxPart6CheckPageOrder
            // 
            checkBoxPart6CheckPageOrder.AutoSize = true;
            checkBoxPart6CheckPageOrder.Location = new Point(312, 153);
            checkBoxPart6CheckPageOrder.Name = "checkBoxPart6CheckPageOrder";
            checkBoxPart6CheckPageOrder.Size = new Size(60, 16);
            checkBoxPart6CheckPageOrder.TabIndex = 0;
            checkBoxPart6CheckPageOrder.Text = "不提示";
            checkBoxPart6CheckPageOrder.UseVisualStyleBackColor = true;
            checkBoxPart6CheckPageOrder.CheckedChanged += new EventHandler(checkBoPartCheckItem_CheckedChanged);
            // 
            // checkBoxPart5CheckXml
            // 
            checkBoxPart5CheckXml.AutoSize = true;
            checkBoxPart5CheckXml.Location = new Point(312, 131);
            checkBoxPart5CheckXml.Name = "checkBoxPart5CheckXml";
            checkBoxPart5CheckXml.Size = new Size(60, 16);
            checkBoxPart5CheckXml.TabIndex = 0;
            checkBoxPart5CheckXml.Text = "不提示";
            checkBoxPart5CheckXml.UseVisualStyleBackColor = true;
            checkBoxPart5CheckXml.CheckedChanged += new EventHandler(checkBoPartCheckItem_CheckedChanged);
            // 
            // checkBoxPart6PageOrder
            // 
            checkBoxPart6PageOrder.AutoSize = true;
            checkBoxPart6PageOrder.Location = new Point(46, 153);
            checkBoxPart6PageOrder.Name = "checkBoxPart6PageOrder";
            checkBoxPart6PageOrder.Size = new Size(198, 16);
            checkBoxPart6PageOrder.TabIndex = 0;
            checkBoxPart6PageOrder.Text = "6) \"快捷交易\"页(PageOrder=-1)";
            checkBoxPart6PageOrder.UseVisualStyleBackColor = true;
            checkBoxPart6PageOrder.CheckedChanged += new EventHandler(checkBoPartItem_CheckedChanged);
            // 
            // checkBoxPart5Xml
            // 
            checkBoxPart5Xml.AutoSize = true;
            checkBoxPart5Xml.Location = new Point(46, 131);
            checkBoxPart5Xml.Name = "checkBoxPart5Xml";
            checkBoxPart5Xml.Size = new Size(84, 16);
            checkBoxPart5Xml.TabIndex = 0;
            checkBoxPart5Xml.Text = "5) 策略XML";
            checkBoxPart5Xml.UseVisualStyleBackColor = true;
            checkBoxPart5Xml.CheckedChanged += new EventHandler(checkBoPartItem_CheckedChanged);
            // 
            // checkBoxPart4CheckLuaVesion
            // 
            checkBoxPart4CheckLuaVesion.AutoSize = true;
            checkBoxPart4CheckLuaVesion.Location = new Point(312, 109);
            checkBoxPart4CheckLuaVesion.Name = "checkBoxPart4CheckLuaVesion";
            checkBoxPart4CheckLuaVesion.Size = new Size(60, 16);
            checkBoxPart4CheckLuaVesion.TabIndex = 0;
            checkBoxPart4CheckLuaVesion.Text = "不提示";
            checkBoxPart4CheckLuaVesion.UseVisualStyleBackColor = true;
            checkBoxPart4CheckLuaVesion.CheckedChanged += new EventHandler(checkBoPartCheckItem_CheckedChanged);
            // 
            // checkBoxPart4LuaVesion
            // 
            checkBoxPart4LuaVesion.AutoSize = true;
            checkBoxPart4LuaVesion.Location = new Point(46, 109);
            checkBoxPart4LuaVesion.Name = "checkBoxPart4LuaVesion";
            checkBoxPart4LuaVesion.Size = new Size(84, 16);
            checkBoxPart4LuaVesion.TabIndex = 0;
            checkBoxPart4LuaVesion.Text = "4) 策略LUA";
            checkBoxPart4LuaVesion.UseVisualStyleBackColor = true;
            checkBoxPart4LuaVesion.CheckedChanged += new EventHandler(checkBoPartItem_CheckedChanged);
            // 
            // checkBoxPart3CheckSchedule
            // 
            checkBoxPart3CheckSchedule.AutoSize = true;
            checkBoxPart3CheckSchedule.Location = new Point(312, 87);
            checkBoxPart3CheckSchedule.Name = "checkBoxPart3CheckSchedule";
            checkBoxPart3CheckSchedule.Size = new Size(60, 16);
            checkBoxPart3CheckSchedule.TabIndex = 0;
            checkBoxPart3CheckSchedule.Text = "不提示";
            checkBoxPart3CheckSchedule.UseVisualStyleBackColor = true;
            checkBoxPart3CheckSchedule.CheckedChanged += new EventHandler(checkBoPartCheckItem_CheckedChanged);
            // 
            // checkBoxPart3Schedule
            // 
            checkBoxPart3Schedule.AutoSize = true;
            checkBoxPart3Schedule.Location = new Point(46, 87);
            checkBoxPart3Schedule.Name = "checkBoxPart3Schedule";
            checkBoxPart3Schedule.Size = new Size(90, 16);
            checkBoxPart3Schedule.TabIndex = 0;
            checkBoxPart3Schedule.Text = "3) 策略日程";
            checkBoxPart3Schedule.UseVisualStyleBackColor = true;
            checkBoxPart3Schedule.CheckedChanged += new EventHandler(checkBoPartItem_CheckedChanged);
            // 
            // checkBoxPart2CheckParameter
            // 
            checkBoxPart2CheckParameter.AutoSize = true;
            checkBoxPart2CheckParameter.Location = new Point(312, 65);
            checkBoxPart2CheckParameter.Name = "checkBoxPart2CheckParameter";
            checkBoxPart2CheckParameter.Size = new Size(60, 16);
            checkBoxPart2CheckParameter.TabIndex = 0;
            checkBoxPart2CheckParameter.Text = "不提示";
            checkBoxPart2CheckParameter.UseVisualStyleBackColor = true;
            checkBoxPart2CheckParameter.CheckedChanged += new EventHandler(checkBoPartCheckItem_CheckedChanged);
            // 
            // checkBoxPart2Parameter
            // 
            checkBoxPart2Parameter.AutoSize = true;
            checkBoxPart2Parameter.Location = new Point(46, 65);
            checkBoxPart2Parameter.Name = "checkBoxPart2Parameter";
            checkBoxPart2Parameter.Size = new Size(90, 16);
            checkBoxPart2Parameter.TabIndex = 0;
            checkBoxPart2Parameter.Text = "2) 参数列表";
            checkBoxPart2Parameter.UseVisualStyleBackColor = true;
            checkBoxPart2Parameter.CheckedChanged += new EventHandler(checkBoPartItem_CheckedChanged);
            // 
            // checkBoxPart1CheckTemplate
            // 
            checkBoxPart1CheckTemplate.AutoSize = true;
            checkBoxPart1CheckTemplate.Location = new Point(312, 42);
            checkBoxPart1CheckTemplate.Name = "checkBoxPart1CheckTemplate";
            checkBoxPart1CheckTemplate.Size = new Size(60, 16);
            checkBoxPart1CheckTemplate.TabIndex = 0;
            checkBoxPart1CheckTemplate.Text = "不提示";
            checkBoxPart1CheckTemplate.UseVisualStyleBackColor = true;
            checkBoxPart1CheckTemplate.CheckedChanged += new EventHandler(checkBoPartCheckItem_CheckedChanged);
            // 
            // checkBoxPart1Template
            // 
            checkBoxPart1Template.AutoSize = true;
            checkBoxPart1Template.Location = new Point(46, 42);
            checkBoxPart1Template.Name = "checkBoxPart1Template";
            checkBoxPart1Template.Size = new Size(240, 16);
            checkBoxPart1Template.TabIndex = 0;
            checkBoxPart1Template.Text = "1) 交易方案设置(交易方案名,品种列表)";
            checkBoxPart1Template.UseVisualStyleBackColor = true;
            checkBoxPart1Template.CheckedChanged += new EventHandler(checkBoPartItem_CheckedChanged);
            // 
            // checkBoxPartAll
            // 
            checkBoxPartAll.AutoSize = true;
            checkBoxPartAll.Location = new Point(25, 21);
            checkBoxPartAll.Name = "checkBoxPartAll";
            checkBoxPartAll.Size = new Size(96, 16);
            checkBoxPartAll.TabIndex = 0;
            checkBoxPartAll.Text = "替换（全选）";
            checkBoxPartAll.UseVisualStyleBackColor = true;
            checkBoxPartAll.CheckedChanged += new EventHandler(checkBoPartAll_CheckedChanged);
            // 
            // checkBoxPartCheckAll
            // 
            checkBoxPartCheckAll.AutoSize = true;
            checkBoxPartCheckAll.Location = new Point(270, 21);
            checkBoxPartCheckAll.Name = "checkBoxPartCheckAll";
            checkBoxPartCheckAll.Size = new Size(72, 16);
            checkBoxPartCheckAll.TabIndex = 0;
            checkBoxPartCheckAll.Text = "提示全选";
            checkBoxPartCheckAll.UseVisualStyleBackColor = true;
            checkBoxPartCheckAll.CheckedChanged += new EventHandler(checkBoxPartCheckAll_CheckedChanged);
            // 
            // progressBar1
            // 
            progressBar1.Location = new Point(14, 588);
            progressBar1.Name = "progressBar1";
            progressBar1.Size = new Size(407, 21);
            progressBar1.Style = ProgressBarStyle.Continuous;
            progressBar1.TabIndex = 1;
            // 
            // richTextBoxLog
            // 
            richTextBoxLog.Location = new Point(13, 456);
            richTextBoxLog.Name = "richTextBoxLog";
            richTextBoxLog.Size = new Size(590, 120);
            richTextBoxLog.TabIndex = 2;
            richTextBoxLog.Text = "";
            // 
            // buttonOK
            // 
            buttonOK.Location = new Point(427, 587);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new Size(75, 22);
            buttonOK.TabIndex = 3;
            buttonOK.Text = "确定";
            buttonOK.UseVisualStyleBackColor = true;
            buttonOK.Click += new EventHandler(buttonOK_Click);
            // 
            // buttonCancel
            // 
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(528, 587);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(75, 22);
            buttonCancel.TabIndex = 3;
            buttonCancel.Text = "取消";
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(radioButtonPortfolioIDUserID);
            groupBox3.Controls.Add(radioButtonDefault);
            groupBox3.Location = new Point(14, 13);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new Size(589, 52);
            groupBox3.TabIndex = 4;
            groupBox3.TabStop = false;
            groupBox3.Text = "交易方案编号生成规则";
            // 
            // radioButtonDefault
            // 
            radioButtonDefault.AutoSize = true;
            radioButtonDefault.Location = new Point(22, 24);
            radioButtonDefault.Name = "radioButtonDefault";
            radioButtonDefault.Size = new Size(131, 16);
            radioButtonDefault.TabIndex = 0;
            radioButtonDefault.TabStop = true;
            radioButtonDefault.Text = "以系统默认规则生成";
            radioButtonDefault.UseVisualStyleBackColor = true;
            // 
            // radioButtonPortfolioIDUserID
            // 
            radioButtonPortfolioIDUserID.AutoSize = true;
            radioButtonPortfolioIDUserID.Checked = true;
            radioButtonPortfolioIDUserID.Location = new Point(178, 24);
            radioButtonPortfolioIDUserID.Name = "radioButtonPortfolioIDUserID";
            radioButtonPortfolioIDUserID.Size = new Size(191, 16);
            radioButtonPortfolioIDUserID.TabIndex = 0;
            radioButtonPortfolioIDUserID.TabStop = true;
            radioButtonPortfolioIDUserID.Text = "以模板交易方案加用户号生成";
            radioButtonPortfolioIDUserID.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(34, 214);
            label1.Name = "label1";
            label1.Size = new Size(17, 12);
            label1.TabIndex = 2;
            label1.Text = "7.";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.ImageAlign = ContentAlignment.MiddleLeft;
            label8.Location = new Point(90, 140);
            label8.Name = "label8";
            label8.Size = new Size(137, 12);
            label8.TabIndex = 1;
            label8.Text = "          界面样式保存";
            // 
            // checkBox1
            // 
            checkBox1.AutoSize = true;
            checkBox1.Location = new Point(46, 173);
            checkBox1.Name = "checkBox1";
            checkBox1.Size = new Size(114, 16);
            checkBox1.TabIndex = 0;
            checkBox1.Text = "7) 界面样式保存";
            checkBox1.UseVisualStyleBackColor = true;
            checkBox1.CheckedChanged += new EventHandler(checkBoPartItem_CheckedChanged);
            // 
            // checkBox2
            // 
            checkBox2.AutoSize = true;
            checkBox2.Location = new Point(312, 173);
            checkBox2.Name = "checkBox2";
            checkBox2.Size = new Size(60, 16);
            checkBox2.TabIndex = 0;
            checkBox2.Text = "不提示";
            checkBox2.UseVisualStyleBackColor = true;
            checkBox2.CheckedChanged += new EventHandler(checkBoPartCheckItem_CheckedChanged);
            // 
            // CopyStrategyProcessForm
            // 
            AcceptButton = buttonOK;
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new Size(616, 621);
            Controls.Add(label1);
            Controls.Add(groupBox3);
            Controls.Add(buttonCancel);
            Controls.Add(buttonOK);
            Controls.Add(richTextBoxLog);
            Controls.Add(progressBar1);
            Controls.Add(groupBox2);
            Controls.Add(groupBox1);
            Name = "CopyStrategyProcessForm";
            Text = "用户策略生成";
            FormClosing += new FormClosingEventHandler(CopyStrategyProcessForm_FormClosing);
            Load += new EventHandler(CopyStrategyProcessForm_Load);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Only logs that the form was loaded; nothing is prefilled here.
        /// </summary>
        private void CopyStrategyProcessForm_Load(object sender, EventArgs e)
        {
            log.Info("form load");

        }

        /// <summary>
        /// Escapes a value placed inside a quoted SQL literal.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the value stays inside its quoted SQL literal. For
            // example, O'Neil becomes O''Neil. Null passes through unchanged, and String.Format
            // then writes it as an empty string.
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Formats a value placed unquoted in SQL as an integer literal; returns null when it is not an integer.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string ToSqlInteger(string value)
        {
            // Parses with NumberStyles.Integer and invariant culture, then formats the number
            // again. For example, ' 42 ' becomes '42' and '-1' stays '-1', while '12a', '', null,
            // or a value outside the long range give null, which callers treat as a failure.
            long number;
            if (value == null || !long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
            {
                return null;
            }
            return number.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// delo inform
        /// </summary>
        /// <param name="message"></param>
        private void CopyCallBack(string userID, string message, int currentStep, int result)
        {
            // The begin message clears all six step images and writes nothing to the log, so each
            // template row starts with blank markers.
            if (message=="begin")
            {
                labelPortfolio.ImageIndex = -1;
                labelParameter.ImageIndex = -1;
                labelSchedule.ImageIndex = -1;
                labelLuaVersion.ImageIndex = -1;
                labelStrategyXml.ImageIndex = -1;
                labelOrderPage.ImageIndex = -1;
                return;
            }
            // The step number picks the label, and the result code 0, 1 or 2 becomes its image.
            // The complete message arrives with step -1, which matches no case and leaves the
            // images as they are.
            switch (currentStep)
            {
                case 1:
                    labelPortfolio.ImageIndex = result;
                    break;
                case 2:
                    labelParameter.ImageIndex = result;
                    break;
                case 3:
                    labelSchedule.ImageIndex = result;
                    break;
                case 4:
                    labelLuaVersion.ImageIndex = result;
                    break;
                case 5:
                    labelStrategyXml.ImageIndex = result;
                    break;
                case 6:
                    labelOrderPage.ImageIndex = result;
                    break;
                default:
                    break;
            }
            // The complete message shows a finished box and closes the form, which raises
            // FormClosing. Every other message is logged with the user ID it came with.
            if (message == "complete")
            {
                MessageBox.Show("更新完成！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.Close();
            }
            else
            {
                richTextBoxLog.AppendText(String.Format("当前用户:{0} ,当前操作:{1} \r\n", userID, message));
            }
        }

        /// <summary>
        /// OK.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // For example, 3 users and 2 selected rows give a maximum of 6, one tick per pair.
            // Both properties are read here before DoCopy checks for null, so a missing one throws
            // at this line.
            progressBar1.Maximum = DVUsers.Count *DrsPSV.Count;
            // DoCopy runs on the UI thread, so every confirmation dialog is modal. Queued
            // callbacks run whenever messages are pumped, for example while a dialog is open or
            // after DoCopy returns.
            DoCopy();           
        }

        /// <summary>
        /// Do copy
        /// </summary>
        private void DoCopy()
        {

            // One dialog object serves every prompt in the run. Each step sets Step and the fields
            // it needs before ShowDialog, and fields set by earlier steps keep their values.
            InsertConfirmDialog icd = new InsertConfirmDialog();
            icd.ActionType = StrategyManagerActionType.New;
            if (m_dvUsers == null)
            {
                return;
            }
            // iResult is shared by every step and row. A step that does not assign it reports the
            // value the previous step left, and the final complete message carries the last value.
            int iResult = 0;
            // Step number sent with each callback; it selects the label in CopyCallBack.
            int currentStep = 1;
            //portfolioID 模板ID
            string portfolioID_template = "";
            //portfolioCode 模板口袋
            string portfolioCode_template = "";
            //当前新用户ID
            string userID_new="";
            //当前新旧的PortfolioID
            string portfolioID_new="";
            //模板策略ID 和Version
            string strategyID_old = "";
            // Passed on to step 6 and shown by the dialog in step 3.
            string strategyName_old = "";
            // Template strategy version; most copies and messages match rows on it.
            string svnVersion_old = "";
            //是否新用户中俺模板已经存在了
            bool isHasCurrentPortfolio=false;
            // XML returned by the dialog in the prompting mode of step 2.
            string parameterXml_old = "";
            //影将数据到的布局ID
            string pageID_new = "1";
            //100 daytrain
            string layout_ID = "1";
            // The outer loop runs over users and the inner one over template rows, so every user
            // receives every selected strategy.
            for (int newUserIndex = 0; newUserIndex < m_dvUsers.Count; newUserIndex++)
            {
                //用户号
                userID_new = m_dvUsers[newUserIndex]["UserID"].ToString().Trim();
                //获得用户的快捷页号
                pageID_new = GetShortCutPageID(userID_new);
                // The user's shortcut page is read once before the rows. Step 6 reads it again in
                // silent mode while it is still '-1', because step 1 may have created the page in
                // the meantime.
                foreach (DataGridViewRow dgvr in DrsPSV)
                {
                    //portfolioID 模板ID
                    portfolioID_template = dgvr.Cells["PortfolioID"].Value.ToString().Trim();
                    //portfolioCode 模板口袋
                    portfolioCode_template = dgvr.Cells["PortfolioCode"].Value.ToString().Trim();
                    //模板策略ID 和Version
                    strategyID_old = dgvr.Cells["StrategyID"].Value.ToString().Trim();
                    //模板策略ID 和Version
                    strategyName_old = dgvr.Cells["StrategyName"].Value.ToString().Trim();
                    svnVersion_old = dgvr.Cells["SVNVersion"].Value.ToString().Trim();
                    //得到新的portfolioID
                    portfolioID_new = GetNewPortfolioID(portfolioID_template, portfolioCode_template, userID_new, ref isHasCurrentPortfolio);


                    // The dialog receives the template's portfolio, strategy and version, not the
                    // new ones.
                    icd.PortfolioID = portfolioID_template;
                    icd.StrategyID = strategyID_old;
                    icd.StrategyVersion = svnVersion_old;
                    // Callbacks are queued only while the form has a handle and is not disposed.
                    // After the form has closed, the steps still run but report nothing.
                    if (this.IsHandleCreated && !this.IsDisposed)
                    {
                        // Clears the six step images before this row's steps, so each row's
                        // outcome is shown separately.
                        this.BeginInvoke(new CopyMessageHander(CopyCallBack), new object[] { "0", "begin", currentStep, iResult });
                    }
                    if (checkBoxPart1Template.Checked)
                    {
                        #region /*复制交易方案设置表 part1*/
                        // A ticked no-prompt box runs the step directly. Otherwise the dialog asks
                        // first, and any answer other than OK sets 1, shown as failure.
                        if (checkBoxPart1CheckTemplate.Checked)
                        {
                            // Returns 0 when every part succeeded, 1 when all failed and 2 for a
                            // mix; CopyCallBack turns these into the success, failure and
                            // information images.
                            iResult = CopyPortfolioData(userID_new, portfolioID_new, m_userIDTemplate, portfolioID_template, strategyID_old, svnVersion_old, isHasCurrentPortfolio);
                        }
                        else
                        {
                            icd.Step = 1;
                            icd.UserID = m_userIDTemplate;
                            if (icd.ShowDialog() == DialogResult.OK)
                            {
                                iResult = CopyPortfolioData(userID_new, portfolioID_new, m_userIDTemplate, portfolioID_template, strategyID_old, svnVersion_old, isHasCurrentPortfolio);
                            }
                            else
                            {
                                iResult = 1;//不提示默认跳过包含已经存在的记录
                            }
                        }
                        // Here the step number is set after the step runs, while later steps set
                        // it first; either way the callback carries 1.
                        currentStep = 1;
                        if (this.IsHandleCreated && !this.IsDisposed)
                        {
                            this.BeginInvoke(new CopyMessageHander(CopyCallBack), new object[] { userID_new, iResult == 0 ? "交易方案设置（交易方案名，品种列表）更新成功！" : "交易方案设置（交易方案名，品种列表）更新失败！", currentStep, iResult });
                        }
                        #endregion
                    }
                    if (checkBoxPart2Parameter.Checked)
                    {
                        #region /*复制交易方案设置表 part2*/
                        currentStep = 2;
                        if (checkBoxPart2CheckParameter.Checked)
                        {
                            // Silent mode fetches the template's parameter XML with G41 and posts
                            // it with G43. The prompting mode below posts the XML the dialog
                            // returned.
                            iResult = SaveParameter(userID_new, portfolioID_new, strategyID_old, portfolioID_template, strategyID_old, svnVersion_old);
                        }
                        else
                        {
                            icd.Step = 3;
                            icd.UserID = m_userIDTemplate;
                            if (icd.ShowDialog() == DialogResult.OK)
                            {
                                parameterXml_old = icd.ParameterXML;
                                iResult = SaveParameter(userID_new, portfolioID_new, strategyID_old, portfolioID_template, strategyID_old, svnVersion_old, parameterXml_old);
                            }
                            else
                            {
                                iResult = 1;//不提示默认跳过包含已经存在的记录
                            }
                        }
                        if (this.IsHandleCreated && !this.IsDisposed)
                        {
                            this.BeginInvoke(new CopyMessageHander(CopyCallBack), new object[] { userID_new, iResult == 0 ? "参数列表更新成功！" : "参数列表更新失败！", currentStep, iResult });
                        }
                        #endregion
                    }
                    if (checkBoxPart3Schedule.Checked)
                    {
                        #region /* 复制策略日程表 part3 */
						currentStep = 3;
                        if (checkBoxPart3CheckSchedule.Checked)
                        {
                            // Copies every schedule row of the template portfolio, strategy and
                            // version to the new portfolio.
                            iResult = CopyStrategyScheduleTable(portfolioID_new, portfolioID_template, strategyID_old, svnVersion_old);
                        }
                        else
                        {
                            icd.Step = 4;
                            icd.UserID = m_userIDTemplate;
                            // Step 4 of the dialog also needs the strategy name, so it is set only
                            // here.
                            icd.StrategyName = strategyName_old;
                            if (icd.ShowDialog() == DialogResult.OK)
                            {
                                // When the dialog returns OK with an empty schedule grid, nothing
                                // is copied and iResult keeps its earlier value.
                                if (icd.dataGridViewSchedule.Rows.Count > 0)
                                {
                                    // If both times are empty the overload copies all template
                                    // rows. Otherwise it inserts one row built from the dialog's
                                    // start time, end time and operation type.
                                    iResult = CopyStrategyScheduleTable(portfolioID_new, portfolioID_template, strategyID_old, svnVersion_old, icd.ScheduleStartTime, icd.ScheduleEndTime, icd.ScheduleOprationType);
                                }
                            }
                            else
                            {
                                iResult = 1;//不提示默认跳过包含已经存在的记录
                            }
                        }
                        if (this.IsHandleCreated && !this.IsDisposed)
                        {
                            this.BeginInvoke(new CopyMessageHander(CopyCallBack), new object[] { userID_new, iResult == 0 ? "策略日程更新成功！" : "策略日程更新失败！", currentStep, iResult });
                        }
                        #endregion
                    }
                    if (checkBoxPart4LuaVesion.Checked)
                    {
                        #region 复制最新lua版本 part4
						currentStep = 4;
                        if (checkBoxPart4CheckLuaVesion.Checked)
                        {
                            // This step sends no message. Silent mode records 0, and the prompting
                            // mode below sets 1 only when the answer is not OK.
                            iResult = 0;
                        }
                        else
                        {
                            icd.Step = 6;
                            icd.UserID = m_userIDTemplate;
                            if (icd.ShowDialog() != DialogResult.OK)
                            {
                                iResult = 1;//不提示默认跳过包含已经存在的记录
                            }
                        }
                        if (this.IsHandleCreated && !this.IsDisposed)
                        {
                            this.BeginInvoke(new CopyMessageHander(CopyCallBack), new object[] { userID_new, iResult == 0 ? "策略Lua更新成功！" : "策略Lua更新失败！", currentStep, iResult });
                        }
                        #endregion
                    }
                    if (checkBoxPart5Xml.Checked)
                    {
                        string SMXMLText = "";
                        currentStep = 5;
                        // Downloaded before the mode check so the dialog can show it.
                        // CopySMXMLStyle downloads the XML again on its own for the upload.
                        SMXMLText= DownloadOldSMXML(m_userIDTemplate, portfolioID_template, strategyID_old, svnVersion_old);
                        if (checkBoxPart5CheckXml.Checked)
                        {
                            // Uploads the template's monitor XML to the new user and portfolio;
                            // returns 0 on an accepted reply and 1 otherwise.
                            iResult = CopySMXMLStyle(m_userIDTemplate, portfolioID_template, strategyID_old, svnVersion_old, userID_new, portfolioID_new);
                        }
                        else
                        {
                            icd.Step = 5;
                            icd.UserID = m_userIDTemplate;
                            icd.CurrentXMLTXT = SMXMLText;
                            if (icd.ShowDialog() == DialogResult.OK)
                            {
                                iResult = CopySMXMLStyle(m_userIDTemplate, portfolioID_template, strategyID_old, svnVersion_old, userID_new, portfolioID_new);
                            }
                            else
                            {
                                iResult = 1;//不提示默认跳过包含已经存在的记录
                            }
                        }
                        if (this.IsHandleCreated && !this.IsDisposed)
                        {
                            this.BeginInvoke(new CopyMessageHander(CopyCallBack), new object[] { userID_new, iResult == 0 ? "策略样式更新成功！" : "策略样式更新失败！", currentStep, iResult });
                        }
                    }
                    if (checkBoxPart6PageOrder.Checked)
                    {

                        #region 复制Layout布局 part6
						currentStep = 6;
                        if (checkBoxPart6CheckPageOrder.Checked)
                        {
                            // A user with no shortcut page when the loop started may have one now,
                            // because CopyPortfolioInfo can create it, so the page is looked up
                            // again.
                            if (pageID_new == "-1")
                                pageID_new = GetShortCutPageID(userID_new);
                            // Silent mode uses the looked-up page and layout '1'. The prompting
                            // mode below uses the page and layout the dialog returns for the new
                            // user.
                            iResult = CopyLayoutAndShortCut(userID_new, portfolioID_new, pageID_new, strategyID_old, strategyName_old, svnVersion_old, layout_ID);
                        }
                        else
                        {
                            icd.Step = 7;
                            // Unlike the other prompts, this one uses the new user, because its
                            // pages and layouts belong to that user.
                            icd.UserID = userID_new;
                            if (icd.ShowDialog() == DialogResult.OK)
                            {
                                iResult = CopyLayoutAndShortCut(userID_new, portfolioID_new, icd.TargetPageID, strategyID_old, strategyName_old, svnVersion_old, icd.LayoutID);
                            }
                            else
                            {
                                iResult = 1;//不提示默认跳过包含已经存在的记录
                            }
                        }
                        if (this.IsHandleCreated && !this.IsDisposed)
                        {
                            this.BeginInvoke(new CopyMessageHander(CopyCallBack), new object[] { userID_new, iResult == 0 ? "策略快捷交易页更新成功！" : "策略快捷交易页更新失败！", currentStep, iResult });
                        }
                        #endregion
                    }
                    // Adds one tick per user and row pair. The check keeps Value within Maximum,
                    // since setting a larger value throws.
                    if (progressBar1.Value < progressBar1.Maximum)
                    {
                        progressBar1.Value = progressBar1.Value + 1;
                    }
                }
            }
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                // Sent once after every user and row. CopyCallBack shows the finished box and
                // closes the form, even when no rows ran.
                this.BeginInvoke(new CopyMessageHander(CopyCallBack), new object[] { "0", "complete", -1, iResult });
            }
        }

        /// <summary>
        /// 得到新的portfolioID
        /// </summary>
        /// <param name="portfolioID_template">模板ID</param>
        /// <param name="portfolioCode_template">模板口袋</param>
        /// <param name="userID_new">新的用户号</param>
        /// <param name="isHasCurrentPortfolio">新的交易设置是否存在</param>
        /// <returns></returns>
        private string GetNewPortfolioID(string portfolioID_template, string portfolioCode_template, string userID_new, ref bool isHasCurrentPortfolio)
        {
            // Looks up a portfolio of the new user with the template's code. The first match is
            // reused and flagged; otherwise a new ID is made and the flag is cleared.
            string portfolioID_new = "";
            PortfolioTableAccess pt = new PortfolioTableAccess();
            string filter = String.Format(" PortfolioCode = '{0}' and UserID='{1}'", EscapeSql(portfolioCode_template), EscapeSql(userID_new));
            DataTable dt = pt.QueryTableSyncDBData(CallBackClass.ClientSession, filter);
            if (dt.Rows.Count > 0)
            {

                portfolioID_new = dt.Rows[0]["PortfolioID"].ToString().Trim();
                isHasCurrentPortfolio = true;

            }
            else
            {
                if (radioButtonDefault.Checked)
                {
                    // The default rule asks CallBackClass for a fresh ID.
                    portfolioID_new = CallBackClass.GetPortfolioID();
                }
                else
                {
                    // The template ID loses its last three characters and gains the user ID. For
                    // example, 'P001ABC' with user '42' gives 'P00142'. A template of three
                    // characters or fewer, such as 'ABC', keeps all of them and gives 'ABC42'.
                    if (portfolioID_template.Length > 3)
                    {
                        portfolioID_new = portfolioID_template.Substring(0, portfolioID_template.Length - 3) + userID_new;
                    }
                    else
                    {
                        portfolioID_new = portfolioID_template + userID_new;
                    }
                }
                isHasCurrentPortfolio = false;
            }
            return portfolioID_new;
        }

        /// <summary>
        /// 复制交易方案设置表
        /// </summary>
        /// <param name="userID_new"></param>
        /// <param name="portfolioID_new"></param>
        /// <param name="userID_old"></param>
        /// <param name="portfolioID_old"></param>
        /// <param name="strategyID_old"></param>
        /// <param name="svnVersion_old"></param>
        /// <returns></returns>
        private int CopyPortfolioData(string userID_new, string portfolioID_new, string userID_old, string portfolioID_old, string strategyID_old, string svnVersion_old, bool isHasCurrentPortfolio)
        {
            // Runs first so the portfolio row, and a shortcut page if needed, exist before the
            // linked strategy and content rows are copied. An existing target portfolio keeps its
            // row and content; only the strategy is bound to it.
            bool statusPortfolioInfo = isHasCurrentPortfolio || CopyPortfolioInfo(portfolioID_new, userID_new, portfolioID_old);
            // Copies the template user's binding row for this strategy and version to the new user
            // and portfolio. This runs whether or not the portfolio already existed.
            bool statusUserPortfolioStrategy = CopyDTSUserPortfolioStrategyTable(userID_new, portfolioID_new, userID_old, portfolioID_old, strategyID_old, svnVersion_old);
            bool statusPortfolioContent = isHasCurrentPortfolio || CopyPortfolioContentTable(portfolioID_new, portfolioID_old);
            // The permission insert runs on every call, but its result does not affect the
            // returned code.
            bool statusPermissible = CopyStrategyPermissibleTable(userID_new, strategyID_old,userID_old);
            // For example, portfolio inserted, binding failed and content copied gives true, false
            // and true, so the result is 2.
            if (statusPortfolioInfo && statusUserPortfolioStrategy && statusPortfolioContent )
            {
                return 0;
            }
            else if (!statusPortfolioInfo && !statusUserPortfolioStrategy && !statusPortfolioContent )
            {
                return 1;
            }
            else
            {
                return 2;
            }
        }

        /// <summary>
        /// Copy Strategy Permissible Table
        /// </summary>
        /// <param name="userID_new"></param>
        /// <param name="strategyID_old"></param>
        /// <param name="userID_old"></param>
        /// <returns></returns>
        private bool CopyStrategyPermissibleTable(string userID_new, string strategyID_old, string userID_old)
        {
            // Reads the template strategy's PublicType. '1' gives status 2; any other value, or no
            // row at all, gives status 4.
            string status = "2";
            string publicType = "";
            DTSStrategyListTableAccess strategyListTableAccess = new DTSStrategyListTableAccess();
            string sql = string.Format(@" select l.StrategyID,l.StrategyName,l.Description,l.StrategyCategory,l.UserID,l.PublicType , l.IsCharge,l.ChargeDescription,l.PublicVersionID,'0' as ReleaseNo from dbo.DTSStrategyListTable l  where l.StrategyID = '{0}'", EscapeSql(strategyID_old));
            DataTable dataTable = strategyListTableAccess.QueryTableSyncDBData_ByClient(CallBackClass.ClientSession, sql);
            if(dataTable.Rows.Count>0)
            {
                publicType = dataTable.Rows[0]["PublicType"].ToString().Trim();
            }
            if (publicType == "1")//1：公有；0：私有（默认）；2：共享；
            {
                status = "2";
            }
            else
            {
                status = "4";
            }
            // Grants the new user the strategy, with the template user recorded as owner. Status
            // goes in unquoted because it is always 2 or 4.
            string sqlDes = string.Format("insert into DTSStrategyPermissibleTable(OwnerID,StrategyID,Status,PermitDealerID) values ('{0}','{1}',{2},'{3}')", EscapeSql(userID_old), EscapeSql(strategyID_old), status, EscapeSql(userID_new));
            DTSPublicStrategePermissibleTableAccess StrategyPermissibleAccess = new DTSPublicStrategePermissibleTableAccess();
            bool result = StrategyPermissibleAccess.ModifyTableSyncDBLib(CallBackClass.ClientSession, sqlDes, "1");
            return result;
        }

        /// <summary>
        /// 复制交易方案设置表
        /// </summary>
        /// <param name="portfolioID_new">新的交易方案编号</param>
        /// <param name="userID_new">新的用户ID</param>
        /// <param name="portfolioID_template">模板交易方案ID</param>
        /// <returns></returns>
        private bool CopyPortfolioInfo(string portfolioID_new, string userID_new, string portfolioID_template)
        {
            // Finds the new user's page with PageOrder -1, creating one when it is missing, so the
            // copied portfolio row can carry a PageID.
            string pageID = "";
            DataTable portfolioPageDataTable = m_portfolioPageTableAccess.QueryTableSyncDBData(CallBackClass.ClientSession, String.Format(" UserID = '{0}'", EscapeSql(userID_new)));
            DataRow[] rs = portfolioPageDataTable.Select("PageOrder=-1");
            if (rs.Length > 0)
            {
                pageID = rs[0]["PageID"].ToString().Trim();
            }
            else
            {
                pageID = this.InsertPortfolioShortCutInfo(userID_new);
            }
            // Only a page ID that does not parse as an integer stops the copy here. A '-1' from
            // InsertPortfolioShortCutInfo parses and is stored as PageID -1.
            pageID = ToSqlInteger(pageID);
            if (pageID == null)
            {
                return false;
            }
            // INSERT ... SELECT copies the template row and replaces only its ID, user and page. A
            // template ID that matches no row inserts nothing.
            string strSQL = string.Format(""
                            + "insert into DTSPortfolioTable(PortfolioID,  PortfolioCode, PortfolioDescription, UserID, ReserveString, PortfolioType, Ranking, PageID, InventoryID, Correlation ) "
                            + "(select '{0}',  PortfolioCode, PortfolioDescription, '{1}', ReserveString, PortfolioType, Ranking, {2}, InventoryID, Correlation from DTSPortfolioTable where PortfolioID = '{3}') "
                            + "", EscapeSql(portfolioID_new), EscapeSql(userID_new), pageID, EscapeSql(portfolioID_template));
            bool status = m_portfolioTableAccess.ModifyTableSyncDBLib(CallBackClass.ClientSession, strSQL, "1");
            return status;
        }

        /// <summary>
        /// 插入快捷交易
        /// </summary>
        /// <param name="userID_new"></param>
        /// <returns></returns>
        private string InsertPortfolioShortCutInfo(string userID_new)
        {
            //补充PortfolioPageTable当快捷交易不存在时
            string sql = String.Format(" insert into PortfolioPageTable (PageID,PageName,UserID,PageOrder) select max(PageID)+1,'快捷交易','{0}',-1 from PortfolioPageTable", EscapeSql(userID_new));
            // The new page ID is one above the highest PageID in the whole table, across all
            // users. PageOrder -1 marks it as the user's shortcut page.
            m_portfolioPageTableAccess.ModifyTableSyncDBLib(CallBackClass.ClientSession, sql, "1");

            // Reads the user's pages again. It returns '-1' when the user has none, the PageOrder
            // -1 page when one is found, and otherwise the first page returned.
            DataTable portfolioPageDataTable = m_portfolioPageTableAccess.QueryTableSyncDBData(CallBackClass.ClientSession, String.Format(" UserID = '{0}'", EscapeSql(userID_new)));
            if (portfolioPageDataTable.Rows.Count == 0)
                return "-1";
            DataRow[] rs = portfolioPageDataTable.Select("PageOrder=-1");
            if (rs.Length > 0)
            {

                return rs[0]["PageID"].ToString().Trim();
            }
            else//没有快捷交易则返回第一个Page
            {
                return portfolioPageDataTable.Rows[0]["PageID"].ToString().Trim();
            }
        }

        /// <summary>
        /// 复制用户交易方案与策略表
        /// </summary>
        /// <param name="userID_new"></param>
        /// <param name="portfolioID_new"></param>
        /// <param name="userID_old"></param>
        /// <param name="portfolioID_old"></param>
        /// <param name="strategyID_old"></param>
        /// <param name="svnVersion_old"></param>
        /// <returns></returns>
        private bool CopyDTSUserPortfolioStrategyTable(string userID_new, string portfolioID_new, string userID_old, string portfolioID_old, string strategyID_old, string svnVersion_old)
        {
            // Copies the matching binding rows of the template user under the new user and
            // portfolio; StrategyID and SVNVersion come from the source row.
            string sql = String.Format("INSERT INTO DTSUserPortfolioStrategyTable(UserID,PortfolioID,StrategyID,SVNVersion) (SELECT '{0}','{1}',StrategyID,SVNVersion FROM DTSUserPortfolioStrategyTable WHERE UserID ='{2}'  AND PortfolioID ='{3}' AND StrategyID ='{4}' AND SVNVersion = '{5}')", EscapeSql(userID_new), EscapeSql(portfolioID_new), EscapeSql(userID_old), EscapeSql(portfolioID_old), EscapeSql(strategyID_old), EscapeSql(svnVersion_old));
            bool status = m_portfolioStrategyAccess.ModifyTableSyncDBLib(CallBackClass.ClientSession, sql, "1");
            return status;
        }

        /// <summary>
        /// 复制持仓明细
        /// </summary>
        /// <param name="portfolioID_new"></param>
        /// <param name="portfolioID_old"></param>
        /// <returns></returns>
        private bool CopyPortfolioContentTable(string portfolioID_new, string portfolioID_old)
        {
            // Copies every content row of the template portfolio under the new ID, keeping
            // ContentNo, codes, quantity, side and price.
            string sql = String.Format("Insert into PortfolioContentTable(PortfolioID,ContentNo,IssueCode,MarketCode,Quantity,BuySell,Price) Select '{0}',ContentNo,IssueCode,MarketCode,Quantity,BuySell,Price from PortfolioContentTable Where PortfolioID ='{1}'", EscapeSql(portfolioID_new), EscapeSql(portfolioID_old));
            bool status = m_portfolioContentAccess.ModifyTableSyncDBLib(CallBackClass.ClientSession, sql, "1");
            return status;
        }

        /// <summary>
        /// 得到参数列表
        /// </summary>
        /// <param name="portfolioID_old"></param>
        /// <param name="strategyID_old"></param>
        /// <param name="svnVersion_old"></param>
        /// <returns></returns>
        private string GetParametersXml(string portfolioID_old, string strategyID_old, string svnVersion_old)
        {
            string parameterXml_old = "";
            // The cache key joins portfolio, strategy and version with '#', for example 'P1#S2#7'.
            // GetParameters builds the same key.
            string key = String.Format("{0}#{1}#{2}", portfolioID_old, strategyID_old, svnVersion_old);
            // A missing key sends a G41 request, which leaves a null entry. The loop then checks
            // every 100 ms until the entry is filled or the timeout from CommonData runs out.
            if (!CallBackClass.SSParameters.ContainsKey(key))
            {
                GetParameters(portfolioID_old, strategyID_old, svnVersion_old);
                DateTime requestTime = DateTime.Now;
                while (CallBackClass.SSParameters[key] == null)
                {
                    System.Threading.Thread.Sleep(100);
                    TimeSpan ts = DateTime.Now - requestTime;
                    if (ts.TotalSeconds >= CommonData.GetOverTimeSecond())
                    {
                        // On timeout the user is warned and an empty string is returned. The null
                        // entry stays in the cache, so a later call with the same key skips the
                        // request and also returns empty.
                        MessageBox.Show("服务器操作超时！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return "";
                    }
                }
            }
            if (CallBackClass.SSParameters[key] == null)
                parameterXml_old = "";
            else
            {
                // ResponseType '2' gives an empty string, which SaveParameter treats as nothing to
                // save.
                G41 g41 = (G41)CallBackClass.SSParameters[key];

                // 远端可能没有参数列表则直接返回，原Copy功能参数列表为空则设置默认值
                if (g41.ResponseType == "2")
                    parameterXml_old = "";
                else
                    parameterXml_old = g41.Details;
            }
            return parameterXml_old;
        }


        /// <summary>
        /// get parameters
        /// </summary>
        /// <param name="portfolioID">portfolioID</param>
        /// <param name="strategyID">strategyID</param>
        /// <param name="svnVersion">version</param>
        private void GetParameters(string portfolioID, string strategyID, string svnVersion)
        {
            // Adds a null placeholder under a lock so GetParametersXml has a key to poll; an
            // existing key is left as it is.
            string key = portfolioID + "#" + strategyID + "#" + svnVersion;
            lock (CallBackClass.SSParameters)
            {
                if (!CallBackClass.SSParameters.ContainsKey(key))
                    CallBackClass.SSParameters.Add(key, null);
            }

            G41 g41 = new G41();
            g41.MessageType = "G41";
            g41.PortfolioID = portfolioID;
            g41.CodeID = strategyID;
            g41.VersionID = svnVersion;
            // The request is sent under the logged-in owner's ID, not the template user's.
            g41.UserID = CallBackClass.OwnerID;
            g41.SendMsg();
        }

        /// <summary>
        /// 保存参数列表
        /// </summary>
        /// <param name="userID_new"></param>
        /// <param name="portfolioID_new"></param>
        /// <param name="userID_old"></param>
        /// <param name="portfolioID_old"></param>
        /// <param name="strategyID_old"></param>
        /// <param name="versionID_old"></param>
        /// <param name="parameterXml_old"></param>
        private int SaveParameter(string userID_new, string portfolioID_new, string userID_old, string portfolioID_old, string strategyID_old, string versionID_old, string parameterXml_old)
        {
            // Empty XML counts as success and sends nothing, so a template without parameters does
            // not fail the step.
            if (parameterXml_old == "")
            {
                return 0;
            }
            G43 g43 = new G43();
            g43.MessageType = "G43";
            g43.PortfolioID = portfolioID_new;
            g43.CodeID = strategyID_old;
            g43.VersionID = versionID_old;
            g43.Details = parameterXml_old;
            g43.UserID = userID_new;
            // Posts the XML to the new user's portfolio with the template's strategy and version.
            // A missing reply, or a ResponseType other than '1', gives 1.
            g43.SendMsg();
            object o = g43.GetResponse();
            g43 = o as G43;
            if (g43 == null)
            { return 1; }
            if (g43.ResponseType != "1")
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// 保存参数列表
        /// </summary>
        /// <param name="userID_new"></param>
        /// <param name="portfolioID_new"></param>
        /// <param name="userID_old"></param>
        /// <param name="portfolioID_old"></param>
        /// <param name="strategyID_old"></param>
        /// <param name="versionID_old"></param>
        private int SaveParameter(string userID_new, string portfolioID_new, string userID_old, string portfolioID_old, string strategyID_old, string versionID_old)
        {
            // Fetches the template's XML through the cache and G41, then saves it with the
            // overload above.
            string parameterXml_old = GetParametersXml(portfolioID_old, strategyID_old, versionID_old);
            return SaveParameter(userID_new, portfolioID_new, userID_old, portfolioID_old, strategyID_old, versionID_old, parameterXml_old);
        }

        /// <summary>
        /// 复制策略日程表
        /// </summary>
        /// <param name="portfolioID_new"></param>
        /// <param name="portfolioID_old"></param>
        /// <param name="strategyID_old"></param>
        /// <param name="svnVersion_old"></param>
        /// <returns></returns>
        private int CopyStrategyScheduleTable(string portfolioID_new, string portfolioID_old, string strategyID_old, string svnVersion_old)
        {
            // Copies every schedule row of the template portfolio, strategy and version, keeping
            // times, flags and CreateTime. Returns 0 when the insert call reports success and 1
            // otherwise.
            string sqlSchedule = string.Format(@"insert into DTSStrategyScheduleTable(PortfolioID,StrategyID,SVNVersion,StartSSTime,EndSSTime,OperationType,ReserveString,CreateTime,SSOvernightFlag) 
select '{0}',StrategyID,SVNVersion,StartSSTime,EndSSTime,OperationType,ReserveString,CreateTime,SSOvernightFlag from DTSStrategyScheduleTable 
where PortfolioID = '{1}' and StrategyID='{2}' and SVNVersion ='{3}' "
                                                , EscapeSql(portfolioID_new), EscapeSql(portfolioID_old), EscapeSql(strategyID_old), EscapeSql(svnVersion_old));
            bool status = m_strategyScheduleAccess.ModifyTableSyncDBLib(CallBackClass.ClientSession, sqlSchedule, "1");
            if (!status)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// 复制策略日程表
        /// </summary>
        /// <param name="portfolioID_new"></param>
        /// <param name="portfolioID_old"></param>
        /// <param name="strategyID_old"></param>
        /// <param name="svnVersion_old"></param>
        /// <returns></returns>
        private int CopyStrategyScheduleTable(string portfolioID_new, string portfolioID_old, string strategyID_old, string svnVersion_old, string startTime, string endTime, string operationType)
        {
            // Both times empty falls back to the full copy. If only one of them is empty, a single
            // row is still inserted.
            if (startTime == "" && endTime == "")
                return CopyStrategyScheduleTable(portfolioID_new, portfolioID_old, strategyID_old, svnVersion_old);
            // Builds one schedule row from the given times and operation type, with an empty
            // ReserveString and the server's current time.
            string sqlSchedule = string.Format(@"insert into DTSStrategyScheduleTable(PortfolioID,StrategyID,SVNVersion,StartSSTime,EndSSTime,OperationType,ReserveString,CreateTime,SSOvernightFlag) 
values( '{0}','{1}','{2}','{3}','{4}','{5}','',getdate(),'{6}' )"
                                                , EscapeSql(portfolioID_new), EscapeSql(strategyID_old), EscapeSql(svnVersion_old), EscapeSql(startTime), EscapeSql(endTime), EscapeSql(operationType));

            bool status = m_strategyScheduleAccess.ModifyTableSyncDBLib(CallBackClass.ClientSession, sqlSchedule, "1");
            if (!status)
                return 1;
            else
                return 0;
        }


        /// <summary>
        /// 得到Lua源码
        /// </summary>
        /// <param name="portfolioID_old"></param>
        /// <param name="strategyID_old"></param>
        /// <param name="versionID_old"></param>
        /// <param name="userID_old"></param>
        /// <returns></returns>
        public string GetLuaSource(string portfolioID_old, string strategyID_old, string versionID_old, string userID_old)
        {
            string content = string.Empty;
            try
            {
                // G05 with CodeType '2' requests the template user's source for this strategy and
                // version.
                G05 g05 = new G05();
                g05.CodeID = strategyID_old;
                g05.CodeType = "2";
                g05.MessageType = "G05";
                g05.UserID = userID_old;
                g05.VersionID = versionID_old;
                g05.SendMsg();
                object o = g05.GetResponse();
                g05 = o as G05;
                if (g05 != null)
                {
                    // A rejected reply shows the mapped reason and returns empty. A missing reply
                    // or an exception also returns empty.
                    if (g05.ResponseType != "1")
                    {
                        MessageBox.Show(CommonClass.getMappingString(g05.RejectReason), CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        content = "";
                    }
                    else
                    {
                        content = g05.Details;
                    }
                    return content;
                }
                return "";
            }
            catch (Exception ex)
            {
                log.Error(ex);
                MessageBox.Show(ex.Message, CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return "";
            }
        }

        /// <summary>
        /// 提交
        /// </summary>
        /// <param name="strategyID_old"></param>
        /// <param name="strategyName_old"></param>
        /// <param name="versionID_old"></param>
        /// <param name="publishID_old"></param>
        /// <param name="content_old"></param>
        /// <param name="userID_new"></param>
        /// <returns></returns>
        private bool Submit(string strategyID_old, string strategyName_old, string versionID_old, string publishID_old, string content_old, string userID_new)
        {
            try
            {
                // Sends the source as G27 under the new user, with the template's name, ID,
                // version and public type. ResponseType '1' counts as success and stores Details
                // in m_versionTree.
                G27 g27 = new G27();
                g27.MessageType = "G27";
                g27.StrategyName = strategyName_old;
                g27.SubmitType = "1";
                g27.CodeID = strategyID_old;
                g27.VersionID = versionID_old;
                g27.Details = content_old;
                g27.Description = "Copy strategy";
                g27.StrategyCategory = "Category";
                g27.MainDescription = "copy strategy";
                g27.UserID = userID_new;
                g27.PublicType = publishID_old;
                g27.SendMsg();
                object o = g27.GetResponse();
                g27 = o as G27;
                if (g27 != null)
                {
                    if (g27.ResponseType != "1")
                    {
                        return false;
                    }
                    else
                    {
                        m_versionTree = g27.Details;
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                // Exceptions go to SMExceptionLog instead of log, then are shown to the user.
                SMExceptionLog.RecordDTSClientExceptionLog(this.GetType().Name, ex);
                MessageBox.Show(ex.Message, CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }

        /// <summary>
        /// 复制Lua源码
        /// </summary>
        /// <param name="portfolioID_old"></param>
        /// <param name="strategyID_old"></param>
        /// <param name="strategyName_old"></param>
        /// <param name="versionID_old"></param>
        /// <param name="publishID_old"></param>
        /// <param name="userID_old"></param>
        /// <param name="userID_new"></param>
        /// <returns></returns>
        public int CopyLuaSource(string portfolioID_old, string strategyID_old, string strategyName_old, string versionID_old, string publishID_old, string userID_old, string userID_new)
        {
            bool status = false;
            // Fetches the source, submits it, then publishes with G31. If the submit fails,
            // nothing is published. An empty source from GetLuaSource is still submitted.
            string content = GetLuaSource(portfolioID_old, strategyID_old, versionID_old, userID_old);
            status = Submit(strategyID_old, strategyName_old, versionID_old, publishID_old, content, userID_new);
            if (!status)
            {
                return 1;
            }
            try
            {
                G31 g31 = new G31();
                g31.MessageType = "G31";
                g31.CodeID = strategyID_old;
                g31.VersionID = versionID_old;
                // The release number joins version and public type; for example, version '12' and
                // type '1' give '12_1'.
                g31.ReleaseNo = versionID_old + "_" + publishID_old;
                g31.ReleaseNote = "";
                g31.UserID = userID_new;
                g31.PublishType = publishID_old;
                g31.SendMsg();
                object o = g31.GetResponse();
                g31 = o as G31;
                if (g31 == null)
                {
                    return 1;
                }
                if (g31.ResponseType != "1")
                {
                    return 1;
                }
                return 0;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                MessageBox.Show(ex.Message, CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return 1;
            }
        }

        #region G37

        /// <summary>
        /// 加载策略监视器
        /// </summary>
        /// <param name="userID_old"></param>
        /// <param name="portfolioID_old"></param>
        /// <param name="strategyID_old"></param>
        /// <param name="versionID_old"></param>
        private string LoadGUIPropertyVersion(string userID_old, string portfolioID_old, string strategyID_old, string versionID_old)
        {
            // G37 asks for the current property version of the template's monitor. No reply, or a
            // rejected one, gives an empty string.
            G37 g37 = new G37();
            g37.MessageType = "G37";
            g37.PortfolioID = portfolioID_old;
            g37.CodeID = strategyID_old;
            g37.VersionID = versionID_old;
            g37.UserID = userID_old;
            g37.SendMsg();
            object o = g37.GetResponse();
            g37 = o as G37;
            if (g37 == null)
            {
                return "";
            }
            else
            {
                if (g37.ResponseType != "1")
                {
                    log.Debug("Send_G37 faild! \r\n");
                    return "";
                }
                return g37.CurSVNVersion.Trim();
            }
        }
        #endregion

        #region G19(SM.XML)

        /// <summary>
        /// 下载策略样式
        /// </summary>
        /// <param name="userID_old">用户号</param>
        /// <param name="portfolioID_old">口袋Id</param>
        /// <param name="strategyID_old">策略ID</param>
        /// <param name="versionID_old">版本ID</param>
        /// <returns></returns>
        private string DownloadOldSMXML(string userID_old, string portfolioID_old, string strategyID_old, string versionID_old)
        {
            // The version from G37 goes out with G19 so the download targets that property
            // version. Any failure returns empty.
            string svn = LoadGUIPropertyVersion(userID_old, portfolioID_old, strategyID_old, versionID_old);
            G19 g19 = new G19();
            g19.MessageType = "G19";
            g19.PortfolioID = portfolioID_old;
            g19.CodeID = strategyID_old;
            g19.VersionID = versionID_old;
            g19.UserID = userID_old;
            g19.PropertyVersionID = svn;
            g19.SendMsg();
            g19 = g19.GetResponse() as G19;
            if (g19 == null)
            {
                return "";
            }
            else
            {
                if (g19.ResponseType != "1")
                {
                    log.Debug("Send G35 faild! \r\n");
                    return "";
                }
                else
                {
                    return g19.Details;
                }
            }
        }


        /// <summary>
        /// 复制策略监视器
        /// </summary>
        /// <param name="userID_old"></param>
        /// <param name="portfolioID_old"></param>
        /// <param name="strategyID_old"></param>
        /// <param name="versionID_old"></param>
        /// <param name="userID_new"></param>
        /// <param name="portfolioID_new"></param>
        /// <returns></returns>
        private int CopySMXMLStyle(string userID_old, string portfolioID_old, string strategyID_old, string versionID_old, string userID_new, string portfolioID_new)
        {
            string xmlTXT = "";
            // A failed download gives empty XML, which is still uploaded with G21 under the new
            // user and portfolio.
            xmlTXT = DownloadOldSMXML(userID_old, portfolioID_old, strategyID_old, versionID_old);
            //upload strategy moniter
            G21 g21 = new G21();
            g21.MessageType = "G21";
            g21.PortfolioID = portfolioID_new;
            g21.CodeID = strategyID_old;
            g21.VersionID = versionID_old;
            g21.Description = "copyXML";
            g21.UserID = userID_new;
            g21.Details = xmlTXT;
            g21.SendMsg();
            g21 = g21.GetResponse() as G21;
            if (g21 == null)
            {
                return 1;
            }
            if (g21.ResponseType != "1")
            {
                log.Debug("Strategy Mointory upload faild! \r\n");
                return 1;
            }
            log.Debug(string.Format("Strategy Mointory upload success! Name:{4} P:{0} S:{1} V:{2} U:{3} ResponseVersion:{5} \r\n", portfolioID_old, strategyID_old, versionID_old, userID_old, "", g21.VersionID));
            return 0;
        }

        #endregion

        #region /* 增加传目标ID的功能 */
        /// <summary>
        /// 取用户的快捷页的OD
        /// </summary>
        /// <param name="userID_new"></param>
        /// <returns></returns>
        private string GetShortCutPageID(string userID_new)
        {
            // A user without a PageOrder=-1 page gets "-1". In silent mode the page step looks the
            // page up again, since step 1 may have created it meanwhile.
            DataTable portfolioPageDataTable = m_portfolioPageTableAccess.QueryTableSyncDBData(CallBackClass.ClientSession, String.Format(" UserID = '{0}'", EscapeSql(userID_new)));
            // Returns the first PageOrder -1 page without trimming it.
            DataRow[] rs = portfolioPageDataTable.Select("PageOrder=-1");
            if (rs.Length > 0)
            {

                return rs[0]["PageID"].ToString();
            }
            else
            {
                return "-1";
            }
        }

        /// <summary>
        /// 复制Layout和快捷交易pageid
        /// </summary>
        /// <param name="userID_new"></param>
        /// <param name="portfolioID_new"></param>
        /// <param name="pageID_new"></param>
        /// <param name="strategyID_old"></param>
        /// <param name="strategyName_old"></param>
        /// <param name="versionID_old"></param>
        /// <param name="layout_ID"></param>
        /// <returns></returns>
        private int CopyLayoutAndShortCut(string userID_new, string portfolioID_new, string pageID_new, string strategyID_old, string strategyName_old, string versionID_old, string layout_ID)
        {
            // Moves the new portfolio to the target page and adds a layout row. Returns 0 when
            // both succeed, 1 when neither does and 2 for a mix, as CopyPortfolioData does.
            bool isInsertShortcut = UpdatePortfolioinPageTable(pageID_new, portfolioID_new);
            bool isInserLayoutTable = InsertLayoutTable(userID_new, portfolioID_new, strategyID_old, strategyName_old, versionID_old, layout_ID);
            if (isInsertShortcut && isInserLayoutTable)
            {
                return 0;
            }
            else if (!isInsertShortcut && !isInserLayoutTable)
            {
                return 1;
            }
            else
            {
                return 2;
            }
        }

        /// <summary>
        /// 更新DTSPortfolioTable中的页位置
        /// </summary>
        /// <param name="pageID_new"></param>
        /// <param name="portfolioID_new"></param>
        /// <returns></returns>
        private bool UpdatePortfolioinPageTable(string pageID_new, string portfolioID_new)
        {
            // PageID goes into the SQL unquoted, so it must parse as an integer; otherwise the
            // method returns false without running a query.
            string pageID = ToSqlInteger(pageID_new);
            if (pageID == null)
            {
                return false;
            }
            string sql = string.Format("update dbo.DTSPortfolioTable set PageID ={0} where PortfolioID ='{1}'", pageID, EscapeSql(portfolioID_new));
            return m_portfolioTableAccess.ModifyTableSyncDBLib(CallBackClass.ClientSession, sql, "2");
        }

        /// <summary>
        /// 插入DtsUserLayoutTable数据
        /// </summary>
        /// <param name="userID_new"></param>
        /// <param name="portfolioID_new"></param>
        /// <param name="strategyID_old"></param>
        /// <param name="strategyName_old"></param>
        /// <param name="versionID_old"></param>
        /// <param name="layout_ID"></param>
        /// <returns></returns>
        private bool InsertLayoutTable(string userID_new, string portfolioID_new, string strategyID_old, string strategyName_old, string versionID_old, string layout_ID)
        {
            // The layout XML places one SM form at 0,0, sized 800 by 600, with a single tab naming
            // the new portfolio and the template's strategy and version.
            string layout = string.Format("<?xml version=1.0 encoding=UTF-8?><Layout><Form name=SM><X>0</X><Y>0</Y><W>800</W><H>600</H><Tab><PID>{0}</PID><SID>{1}</SID><VID>{2}</VID></Tab></Form></Layout>"
                                 , portfolioID_new, strategyID_old, versionID_old);
            int layoutItemID = 0;
            string layoutID = ToSqlInteger(layout_ID);
            if (layoutID == null)
            {
                return false;
            }
            CommonAccess commonAccess = new CommonAccess();
            // The item ID comes from CommonAccess for this user and layout. The raw layout_ID is
            // passed here, and the parsed value goes into the SQL.
            layoutItemID = commonAccess.GetlayoutItemID(CallBackClass.ClientSession, userID_new, layout_ID);
            string sqlLayout = string.Format(@"Insert into DTSUserLayoutTable(UserID, Layout, LayoutID, LayoutItemID, CreateTime, TimeStamp) 
values ('{0}','{1}',{2},{3} ,getdate(),getdate())"
                , EscapeSql(userID_new), EscapeSql(layout), layoutID, layoutItemID);
            bool status = m_userLayoutAccess.ModifyTableSyncDBLib(CallBackClass.ClientSession, sqlLayout, "1");
            return status;
        }
        #endregion

        /// <summary>
        /// 此Form关闭时，如果线程还在运行则中止线程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CopyStrategyProcessForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Also reached when CopyCallBack closes the form after the complete message.
            log.Info("form close");
            if (m_subThread != null)
            {
                if (m_subThread.IsAlive)
                    m_subThread.Abort();
            }
        }

        /// <summary>
        /// checkBoxAll_CheckedChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxAll_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxPartAll.Checked)
            {
                checkBoxPart1Template.Checked = true;
                checkBoxPart2Parameter.Checked = true;
                checkBoxPart3Schedule.Checked = true;
                checkBoxPart4LuaVesion.Checked = true;
                checkBoxPart5Xml.Checked = true;
                checkBoxPart6PageOrder.Checked = true;
            }
            else
            {
                checkBoxPart1Template.Checked = false;
                checkBoxPart2Parameter.Checked = false;
                checkBoxPart3Schedule.Checked = false;
                checkBoxPart4LuaVesion.Checked = false;
                checkBoxPart5Xml.Checked = false;
                checkBoxPart6PageOrder.Checked = false;
            }
        }



        /// <summary>
        /// checkBoPartAll_CheckedChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoPartAll_CheckedChanged(object sender, EventArgs e)
        {
            // Only Checked and Unchecked change the six part boxes; Indeterminate changes nothing.
            // For example, ticking the master ticks part 1, whose handler sets the master to
            // Indeterminate, which does nothing here. After part 6 the master returns to Checked,
            // and this handler runs again over boxes already ticked, which raises no further
            // events.
            if (checkBoxPartAll.CheckState == CheckState.Checked)
            {
                checkBoxPart1Template.Checked = true;
                checkBoxPart2Parameter.Checked = true;
                checkBoxPart3Schedule.Checked = true;
                checkBoxPart4LuaVesion.Checked = true;
                checkBoxPart5Xml.Checked = true;
                checkBoxPart6PageOrder.Checked = true;
            }
            else if (checkBoxPartAll.CheckState == CheckState.Unchecked)
            {
                checkBoxPart1Template.Checked = false;
                checkBoxPart2Parameter.Checked = false;
                checkBoxPart3Schedule.Checked = false;
                checkBoxPart4LuaVesion.Checked = false;
                checkBoxPart5Xml.Checked = false;
                checkBoxPart6PageOrder.Checked = false;
            }
        }

        /// <summary>
        /// checkBoxPartCheckAll_CheckedChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxPartCheckAll_CheckedChanged(object sender, EventArgs e)
        {
            // Mirrors checkBoPartAll_CheckedChanged for the six no-prompt boxes. Indeterminate is
            // ignored, so the item handler's updates do not clear boxes the user has ticked.
            if (checkBoxPartCheckAll.CheckState == CheckState.Checked)
            {
                checkBoxPart1CheckTemplate.Checked = true;
                checkBoxPart2CheckParameter.Checked = true;
                checkBoxPart3CheckSchedule.Checked = true;
                checkBoxPart4CheckLuaVesion.Checked = true;
                checkBoxPart5CheckXml.Checked = true;
                checkBoxPart6CheckPageOrder.Checked = true;
            }
            else if (checkBoxPartCheckAll.CheckState == CheckState.Unchecked)
            {
                checkBoxPart1CheckTemplate.Checked = false;
                checkBoxPart2CheckParameter.Checked = false;
                checkBoxPart3CheckSchedule.Checked = false;
                checkBoxPart4CheckLuaVesion.Checked = false;
                checkBoxPart5CheckXml.Checked = false;
                checkBoxPart6CheckPageOrder.Checked = false;
            }
        }

        /// <summary>
        /// part item checked event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoPartItem_CheckedChanged(object sender, EventArgs e)
        {
            // All six ticked gives Checked, none gives Unchecked and any mix gives Indeterminate.
            // Setting the state raises the master handler, which acts only on Checked or
            // Unchecked.
            if (checkBoxPart1Template.Checked && checkBoxPart2Parameter.Checked && checkBoxPart3Schedule.Checked && checkBoxPart4LuaVesion.Checked && checkBoxPart5Xml.Checked && checkBoxPart6PageOrder.Checked)
            {
                checkBoxPartAll.CheckState = CheckState.Checked;
            }
            else if (!(checkBoxPart1Template.Checked || checkBoxPart2Parameter.Checked || checkBoxPart3Schedule.Checked || checkBoxPart4LuaVesion.Checked || checkBoxPart5Xml.Checked || checkBoxPart6PageOrder.Checked))
            {
                checkBoxPartAll.CheckState = CheckState.Unchecked;
            }
            else
            {
                checkBoxPartAll.CheckState = CheckState.Indeterminate;
            }
        }

        /// <summary>
        /// part check item check event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoPartCheckItem_CheckedChanged(object sender, EventArgs e)
        {
            // Applies the same three-state rule to the six no-prompt boxes and the no-prompt
            // master box.
            if (checkBoxPart1CheckTemplate.Checked && checkBoxPart2CheckParameter.Checked && checkBoxPart3CheckSchedule.Checked && checkBoxPart4CheckLuaVesion.Checked && checkBoxPart5CheckXml.Checked && checkBoxPart6CheckPageOrder.Checked)
            {
                checkBoxPartCheckAll.CheckState = CheckState.Checked;
            }
            else if (!(checkBoxPart1CheckTemplate.Checked || checkBoxPart2CheckParameter.Checked || checkBoxPart3CheckSchedule.Checked || checkBoxPart4CheckLuaVesion.Checked || checkBoxPart5CheckXml.Checked || checkBoxPart6CheckPageOrder.Checked))
            {
                checkBoxPartCheckAll.CheckState = CheckState.Unchecked;
            }
            else
            {
                checkBoxPartCheckAll.CheckState = CheckState.Indeterminate;
            }
        }

     }
}
