/*
 * Copies a template user's strategy setup to a list of target users. For each target user and each
 * selected template row it can copy the portfolio records, start parameters, schedules, style XML,
 * shortcut-page placement and a window layout. Each of these steps runs only when its "replace"
 * box is ticked, and an InsertConfirmDialog asks first unless the step's "no prompt" box is also
 * ticked. The caller sets UserIDTemplate, DVUsers and DrsPSV; Load then builds the per-user status
 * table, and OK starts DoCopy on a background thread, which reaches the UI only through Invoke
 * (selection, dialogs, status cells) and BeginInvoke (log lines via WriteLogCallBack into
 * CopyCallBack). Database changes are SQL strings built with EscapeSqlValue and run through
 * table-access objects, and server exchanges send a request object and then wait on GetResponse.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using LuaFrameWork;
using System.Data;
using DataAccess.Data;
using System.Text.RegularExpressions;
using DataAccess;
using System.Threading;
using System.Reflection;
using log4net;
using SCSMessage = LuaFrameWork.SCSMessage;

namespace RaltaVo.Dialogs.Fast
{
    public partial class CopyStrategyInfoForm : BaseDialog
    {
        /// <summary>
        /// One logger per declaring type; CopyCallBack writes per-user progress lines here as well
        /// as to the list box, and the catch blocks log their exceptions here.
        /// </summary>
        protected readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Source user whose rows are copied. It is the owner in the source-side queries and the
        /// user shown by the confirm dialog for dialog steps 1, 3, 4 and 5, so it must be set
        /// through UserIDTemplate before OK is pressed.
        /// </summary>
        private string m_userIDTemplate = "";
        /// <summary>
        /// Holds the Details text of the last successful Submit response.
        /// </summary>
        private string m_versionTree = "";
        /// <summary>
        /// Table-access helpers shared by the copy methods; each runs SQL with
        /// CallBackClass.ClientSession through ModifyTableSyncDBLib or a query method. Some methods
        /// create their own access objects instead of using these.
        /// </summary>
        private DTSUserPortfolioStrategyTable m_portfolioStrategyAccess = new DTSUserPortfolioStrategyTable();
        private DTSStrategyScheduleTableAccess m_strategyScheduleAccess = new DTSStrategyScheduleTableAccess();
        private DTSUserLayoutTableAccess m_userLayoutAccess = new DTSUserLayoutTableAccess();
        private PortfolioTableAccess m_portfolioTableAccess = new PortfolioTableAccess();
        private PortfolioPageTableAccess m_portfolioPageTableAccess = new PortfolioPageTableAccess();
        private PortfolioContentTableAccess m_portfolioContentAccess = new PortfolioContentTableAccess();
        /// <summary>
        /// Per-user status table bound to the grid: one row per target user holding the UserID and
        /// one column per copy step, which SetUserListStatus marks true. Every column except Layout
        /// has a matching grid column.
        /// </summary>
        private DataTable m_dtUserList = new DataTable();
        /// <summary>
        /// Target users; every row needs a UserID field. InitUserList reads this without a null
        /// check on Load, so it must be assigned before the form is shown.
        /// </summary>
        private DataView m_dvUsers;
        /// <summary>
        /// Selected rows of the template grid; DoCopy reads their PortfolioID, PortfolioCode,
        /// StrategyID, StrategyName and SVNVersion cells, so every row must carry those columns and
        /// must be set before OK.
        /// </summary>
        private DataGridViewSelectedRowCollection m_drsPSV;

        /// <summary>
        /// Worker running DoCopy; Cancel and FormClosing test IsAlive on it to choose between
        /// stopping the run and closing.
        /// </summary>
        private Thread m_subThread;
        /// <summary>
        /// Written by Cancel on the UI thread and read by DoCopy before each step; once true it
        /// stays true for the life of the form.
        /// </summary>
        private bool m_stopFlag;

        public string UserIDTemplate
        {
            get
            {
                return m_userIDTemplate;
            }
            set
            {
                m_userIDTemplate = value;
            }
        }

        public DataView DVUsers
        {
            get
            {
                return m_dvUsers;
            }
            set 
            {
                m_dvUsers = value;
            }
        }

        public DataGridViewSelectedRowCollection DrsPSV
        {
            get
            {
                return m_drsPSV;
            }
            set
            {
                m_drsPSV = value;
            }
        }

        /// <summary>
        /// Builds the controls and then applies the shared form icon; the data properties are still
        /// unset at this point, so callers assign them between construction and showing the form.
        /// </summary>
        public CopyStrategyInfoForm()
        {
            InitializeComponent();
            CommonClass.SetFormIcon(this);
        }

        /// <summary>
        /// 窗体加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CopyStrategyProcessForm_Load(object sender, EventArgs e)
        {
            log.Info("form load");
            // Load fires once per form instance, which InitUserList relies on because it adds its
            // columns to this form's single m_dtUserList.
            InitUserList();
        }

        /// <summary>
        /// 展示信息
        /// </summary>
        private void InitUserList()
        {
            // Column names match the grid columns' DataPropertyName, which is how the bound grid
            // finds them; Layout has no matching grid column and stays hidden.
            m_dtUserList.Columns.Add("UserID", typeof(string));
            m_dtUserList.Columns.Add("Portfolio", typeof(string));
            m_dtUserList.Columns.Add("Parameter", typeof(string));
            m_dtUserList.Columns.Add("Schedule", typeof(string));
            m_dtUserList.Columns.Add("SMXml", typeof(string));
            m_dtUserList.Columns.Add("Shortcut", typeof(string));
            m_dtUserList.Columns.Add("Layout", typeof(string));

            // One row per target user in DVUsers order; DoCopy walks the grid rows, so it follows
            // whatever order the grid currently shows.
            for (int i = 0; i < m_dvUsers.Count; i++)
            {
                // Six values fill UserID and the five displayed step columns, all starting
                // unmarked; Layout takes its column default.
                m_dtUserList.Rows.Add(new object[]
                {
                    m_dvUsers[i]["UserID"],
                    false, false, false,
                    false, false
                });
            }

            // Because the table is bound here, later writes to its rows repaint the grid, which is
            // why SetUserListStatus runs its write on the UI thread.
            dataGridViewUserList.DataSource = m_dtUserList;

        }

        /// <summary>
        /// 显示回调通知
        /// </summary>
        /// <param name="userID">正在处理用户号</param>
        /// <param name="message">阶段描述</param>
        private void CopyCallBack(string userID, string message)
        {
            // Runs on the UI thread through BeginInvoke. The "complete" marker that DoCopy sends
            // last hides OK and gives Cancel a close caption; with the worker finished, a Cancel
            // click then closes the form.
            if (message == "complete")
            {            
                buttonOK.Visible = false;
                buttonCancel.Text = "关闭";
                log.Info("操作完成！");
                listBoxlog.Items.Add("操作完成！");
            }
            else if (userID != "")
            {
                // Per-user messages are prefixed with the user ID and also written to the log4net
                // log; for user "456" the line reads as the current user 456 followed by the step
                // text.
                string mess = string.Format("当前用户:{0} ,当前操作:{1} ", new object[] { userID, message });
                log.Info(mess);
                listBoxlog.Items.Add(mess);
            }
            else
            {
                // Lines without a user, such as the "------" separator written after each template
                // row, go to the list box only and are not logged.
                listBoxlog.Items.Add(message);
            }
        }

        /// <summary>
        /// 按钮点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // A finish caption on OK turns it into a close button; any other caption starts a run.
            if (buttonOK.Text == "完成")
            {
                Close();
                return;
            }

            // OK is disabled so a second click cannot start a second worker over the same grid and
            // status table.
            buttonOK.Enabled = false;
            m_subThread = new Thread(new ThreadStart(DoCopy));
            // Background, so a worker that is still running does not keep the process alive once
            // the UI exits.
            m_subThread.IsBackground = true;
            m_subThread.Start();
        }

        /// <summary>
        /// 复制操作
        /// </summary>
        private void DoCopy()
        {
            // One confirm dialog is reused for every user, row and step, so a property set for one
            // step (isReplaceStartParm, StrategyName, new_userID) is still set when the dialog is
            // shown for a later one.
            InsertConfirmDialog insertConfirmForm = new InsertConfirmDialog();
            insertConfirmForm.ActionType = StrategyManagerActionType.New;
            string portfolioID_old = "";
            string portfolioCode_old = "";
            string strategyID_old = "";
            string strategyName_old = "";
            string svnVersion_old = "";
            bool isHasCurrentPortfolio = false; //判断用户是否已有交易方案
            string portfolioID_new = "";
            string userID_new = "";
            // Replaced for each user by GetShortCutPageID before any copying starts.
            string pageID_new = "1";
            // Layout number used when the layout step runs without a prompt; the prompted path
            // takes the dialog's LayoutID instead.
            string layout_ID = "1";
            // Walks the grid's rows rather than DVUsers, and applies every selected template row
            // to each user.
            foreach (DataGridViewRow dGVRow_UserList in dataGridViewUserList.Rows)
            {

                //根据用户给出的首选规则生成交易方案号
                Invoke((MethodInvoker)delegate
                {
                    // Selection is changed inside Invoke because the grid belongs to the UI
                    // thread; the row of the user being processed stays highlighted meanwhile.
                    ClearDataGridViewSelected();
                    dGVRow_UserList.Selected = true;
                });

                // Read from the grid cell and trimmed, then used unchanged for the page lookup,
                // the status-row lookup and every copy.
                userID_new = dGVRow_UserList.Cells["UserID"].Value.ToString().Trim();

                // Returns the PageID of the user's PageOrder -1 page, inserting one if none
                // exists. The value becomes the PageID of a newly copied portfolio and is passed
                // to the unprompted layout step.
                pageID_new = GetShortCutPageID(userID_new);// 此获取方法，要求调用者具有插入权限
                // Finds this user's status row. The value is escaped because DataTable.Select
                // string literals also escape a quote by doubling it, and a user missing from the
                // table is skipped entirely.
                DataRow[] drs = m_dtUserList.Select(string.Format("UserID='{0}'", EscapeSqlValue(userID_new)));
                if (drs == null || drs.Length == 0) continue;

                // Checked once per user. The step checks further down break only the inner loop,
                // so after a stop the next user's iteration reaches this check and ends the run.
                if (m_stopFlag)
                {
                    break;
                }

                DataTable dtTemp = null;
                DataAccess.Data.ShortcutStrategyAccess shortcut = new DataAccess.Data.ShortcutStrategyAccess();
                // Each selected template row is applied to this user in turn; the status flags are
                // per user, so a column is marked once its step has run for any of the rows.
                foreach (DataGridViewRow dr in DrsPSV)
                {
                    portfolioID_old = dr.Cells["PortfolioID"].Value.ToString().Trim();
                    portfolioCode_old = dr.Cells["PortfolioCode"].Value.ToString().Trim();
                    strategyID_old = dr.Cells["StrategyID"].Value.ToString().Trim();
                    strategyName_old = dr.Cells["StrategyName"].Value.ToString().Trim();
                    svnVersion_old = dr.Cells["SVNVersion"].Value.ToString().Trim();

                    // Reuses the ID of a portfolio this user already has under the same
                    // PortfolioCode, setting isHasCurrentPortfolio, or derives a new ID by the
                    // rule the radio buttons select.
                    portfolioID_new = GetNewPortfolioID(portfolioID_old, portfolioCode_old, userID_new, ref isHasCurrentPortfolio);
                    #region


                    // If the query returns any row for this user, new portfolio and template
                    // strategy, the whole template row is skipped and the version reported is the
                    // first result row's SVNVersion.
                    dtTemp = shortcut.CommonQueryTableSyncDBData(CallBackClass.ClientSession, shortcut.GetUserLayoutPSVStr_NotExistVersionID(userID_new, portfolioID_new, strategyID_old));
                    if (dtTemp.Rows.Count > 0)
                    {
                        WriteLogCallBack(userID_new, string.Format("交易方案号:‘{0}’,交易策略号:‘{1}’,版本号:‘{2}’已存在！", portfolioID_new, strategyID_old, dtTemp.Rows[0]["SVNVersion"].ToString()));
                        continue;
                    }

                    #endregion
                    // An SVNVersion such as "12_3" splits into two parts and gives "3"; a value
                    // with no '_' or with several leaves publishID_old empty.
                    string[] svnVersionDetails = svnVersion_old.Split('_');
                    string publishID_old = "";
                    if (svnVersionDetails.Length == 2)
                    {
                        publishID_old = svnVersionDetails[1];
                    }

                    // Dialog fields shared by every step, refreshed for each template row before
                    // any step can show the dialog.
                    insertConfirmForm.PortfolioID = portfolioID_old;
                    insertConfirmForm.PortfolioName = portfolioCode_old;
                    insertConfirmForm.PortfolioID_new = portfolioID_new;
                    insertConfirmForm.StrategyID = strategyID_old;
                    insertConfirmForm.StrategyVersion = svnVersion_old;

                    // 1、复制交易方案--复制DTSUserPortfolioStrategyTable + CopyPortfolioInfo + CopyPortfolioContentTable

                    if (m_stopFlag)
                    {
                        break;
                    }
                    // Portfolio step. With the replace box ticked, the no-prompt box decides
                    // between copying at once and asking first.
                    if (checkBoxPart1Template.Checked)
                    {
                        WriteLogCallBack(userID_new, "设置交易方案信息。。。");
                        if (checkBoxPart1CheckTemplate.Checked)
                        {
                            CopyPortfolioData(userID_new, portfolioID_new, m_userIDTemplate, portfolioID_old, strategyID_old, svnVersion_old, pageID_new, isHasCurrentPortfolio);
                        }
                        else
                        {
                            insertConfirmForm.Step = 1;
                            insertConfirmForm.UserID = m_userIDTemplate;
                            // Shows the dialog on the UI thread and waits; any result other than
                            // OK skips the copy but not the code update that follows.
                            if (ShowConfirmDialog(insertConfirmForm) == DialogResult.OK)
                            {
                                CopyPortfolioData(userID_new, portfolioID_new, m_userIDTemplate, portfolioID_old, strategyID_old, svnVersion_old, pageID_new, isHasCurrentPortfolio);
                            }
                        }
                        // Runs after either branch, including a declined dialog, and writes the
                        // template's PortfolioCode onto the new portfolio ID.
                        string sql = string.Format("update DTSPortfolioTable set PortfolioCode ='{0}' where PortfolioID ='{1}'", EscapeSqlValue(portfolioCode_old), EscapeSqlValue(portfolioID_new));
                        m_portfolioTableAccess.ModifyTableSyncDBLib(CallBackClass.ClientSession, sql, "2");

                        // Marks the Portfolio column whenever this step was selected, whatever the
                        // copy returned.
                        SetUserListStatus(drs[0], "Portfolio");
                    }
                    else if (isHasCurrentPortfolio)
                    {
                        // With the portfolio step off, a reused portfolio is only reported.
                        WriteLogCallBack(userID_new, string.Format("交易方案{0}已存在！", portfolioCode_old));
                    }
                    else
                    {
                        WriteLogCallBack(userID_new, "不设置交易方案信息。。。");
                    }

                    // 2、复制参数--保存
                    if (m_stopFlag)
                    {
                        break;
                    }
                    // Parameter step, following the same replace and no-prompt pattern.
                    if (checkBoxPart2Parameter.Checked)
                    {
                        WriteLogCallBack(userID_new, "设置参数信息。。。");
                        if (checkBoxPart2CheckParameter.Checked)
                        {
                            // Unprompted: SaveParameter fetches the template's parameter XML from
                            // the server and saves it under the new portfolio and user.
                            SaveParameter(userID_new, portfolioID_new, strategyID_old, portfolioID_old, strategyID_old, svnVersion_old);
                        }
                        else
                        {
                            insertConfirmForm.Step = 3;
                            insertConfirmForm.UserID = m_userIDTemplate;

                            if (cbUserIdReplaceStartParm.Checked)
                            {
                                // Passed to the dialog together with new_userID below, which the
                                // dialog receives before it is shown.
                                insertConfirmForm.isReplaceStartParm = true;
                            }
                            insertConfirmForm.new_userID = userID_new;
                            if (ShowConfirmDialog(insertConfirmForm) == DialogResult.OK)
                            {
                                // The XML comes from the dialog's ParameterXML instead of a fresh
                                // server fetch; an empty string makes SaveParameter return without
                                // sending anything.
                                string parameterXml_old = insertConfirmForm.ParameterXML;
                                SaveParameter(userID_new, portfolioID_new, strategyID_old, portfolioID_old, strategyID_old, svnVersion_old, parameterXml_old);
                            }
                        }
                        SetUserListStatus(drs[0], "Parameter");
                    }
                    else
                    {
                        WriteLogCallBack(userID_new, "不设置参数信息。。。");
                    }

                    // 3、复制日程--复制DTSStrategyScheduleTable
                    if (m_stopFlag)
                    {
                        break;
                    }
                    // Schedule step.
                    if (checkBoxPart3Schedule.Checked)
                    {
                        WriteLogCallBack(userID_new, "设置策略日程信息。。。");
                        if (checkBoxPart3CheckSchedule.Checked)
                        {
                            // Unprompted: copies the template's schedule rows unless a schedule
                            // already exists for the new portfolio, strategy and version.
                            CopyStrategyScheduleTable(userID_new, portfolioID_new, portfolioID_old, strategyID_old, svnVersion_old);
                        }
                        else
                        {
                            insertConfirmForm.Step = 4;
                            insertConfirmForm.UserID = m_userIDTemplate;
                            insertConfirmForm.StrategyName = strategyName_old;
                            if (ShowConfirmDialog(insertConfirmForm) == DialogResult.OK)
                            {
                                // Copies only when the dialog shows at least one schedule row. The
                                // dialog's start and end times, operation type and overnight flag
                                // are then inserted, or the template rows are copied when both
                                // times are empty.
                                if (insertConfirmForm.dataGridViewSchedule.Rows.Count > 0)
                                {
                                    CopyStrategyScheduleTable(userID_new, portfolioID_new, portfolioID_old, strategyID_old, svnVersion_old, insertConfirmForm.ScheduleStartTime, insertConfirmForm.ScheduleEndTime, insertConfirmForm.ScheduleOprationType, insertConfirmForm.ScheduleSSOvernightFlag);
                                }
                            }
                        }
                        SetUserListStatus(drs[0], "Schedule");
                    }
                    else
                    {
                        WriteLogCallBack(userID_new, "不设置策略日程信息。。。");
                    }

                    // 5、复制样式
                    if (m_stopFlag)
                    {
                        break;
                    }
                    // Style XML step.
                    if (checkBoxPart5Xml.Checked)
                    {
                        WriteLogCallBack(userID_new, "设置SMXml信息。。。");

                        // The template's style is downloaded before the prompt decision, so the
                        // server is queried even if the user then declines.
                        string currentXMLTXT = "";

                        // 默认从原始用户中取值
                        currentXMLTXT = this.DownloadOldSMXML(m_userIDTemplate, portfolioID_old, strategyID_old, svnVersion_old, userID_new);



                        // An empty result (no style, a refusal or no response) skips both
                        // branches, but the SMXml column is still marked below.
                        if(currentXMLTXT != "")
                        {

                            if (checkBoxPart5CheckXml.Checked)
                            {

                                // Saves the downloaded style under the new portfolio and user,
                                // keeping the template's strategy and version.
                                CopySMXMLStyle(m_userIDTemplate, portfolioID_old, strategyID_old, svnVersion_old, userID_new, portfolioID_new, currentXMLTXT);
                            }
                            else
                            {
                                insertConfirmForm.Step = 5;
                                insertConfirmForm.UserID = m_userIDTemplate;
                                insertConfirmForm.CurrentXMLTXT = currentXMLTXT;
                                if (ShowConfirmDialog(insertConfirmForm) == DialogResult.OK)
                                {
                                    CopySMXMLStyle(m_userIDTemplate, portfolioID_old, strategyID_old, svnVersion_old, userID_new, portfolioID_new, currentXMLTXT);
                                }
                            }
                        }
                        SetUserListStatus(drs[0], "SMXml");
                    }
                    else
                    {
                        WriteLogCallBack(userID_new, "不设置SMXml信息。。。");
                    }
                    // 6、复制快捷交易--复制PortfolioTable的PageID值
                    if (m_stopFlag)
                    {
                        break;
                    }
                    // Shortcut-page step.
                    if (checkBoxPart6PageOrder.Checked)
                    {
                        WriteLogCallBack(userID_new, "设置快捷交易页信息，此策略会出现在快捷交易菜单");

                        // Here the prompt branch comes first: the prompted path uses the page the
                        // dialog returns, and the unprompted path uses GetDefaultPageID.
                        if (!checkBoxPart6CheckPageOrder.Checked)
                        {
                            insertConfirmForm.Step = 7;
                            // This step and the layout step show the dialog for the target user,
                            // whereas the earlier steps show it for the template user.
                            insertConfirmForm.UserID = userID_new;
                            if (ShowConfirmDialog(insertConfirmForm) == DialogResult.OK)
                            {
                                UpdatePortfolioinPageTable(insertConfirmForm.TargetPageID, portfolioID_new, userID_new);
                            }
                        }
                        else
                        {
                            // Picks the user's PageOrder -1 page, or else the first page, and
                            // creates a page when the user has none at all.
                            string targetPageID = GetDefaultPageID(userID_new);
                            UpdatePortfolioinPageTable(targetPageID, portfolioID_new, userID_new);
                        }
                        SetUserListStatus(drs[0], "Shortcut");
                    }
                    else
                    {
                        WriteLogCallBack(userID_new, "不设置快捷交易页信息。。。");
                    }

                    // 7、复制布局--复制DTSUserLayoutTable
                    if (m_stopFlag)
                    {
                        break;
                    }
                    // Layout step.
                    if (checkBoxPart7Layout.Checked)
                    {
                        WriteLogCallBack(userID_new, "页面布局设置。。。");
                        if (checkBoxPart7CheckLayout.Checked)
                        {
                            // Unprompted: writes a layout under layout number "1" unless an SM
                            // layout for the same portfolio, strategy and version is already
                            // stored there.
                            CopyLayout(userID_new, portfolioID_new, pageID_new, strategyID_old, strategyName_old, svnVersion_old, layout_ID);
                        }
                        else
                        {
                            insertConfirmForm.Step = 8;
                            insertConfirmForm.UserID = userID_new;
                            if (ShowConfirmDialog(insertConfirmForm) == DialogResult.OK)
                            {
                                // Only when the dialog's save-layout box is ticked; the dialog's
                                // LayoutID then chooses the layout number.
                                if (insertConfirmForm.checkBoxSetep8IsSaveLayout.Checked)
                                {
                                    CopyLayout(userID_new, portfolioID_new, insertConfirmForm.TargetPageID, strategyID_old, strategyName_old, svnVersion_old, insertConfirmForm.LayoutID);
                                }
                            }
                        }
                        // Marks the Layout column, which exists only in the table and is not shown
                        // in the grid.
                        SetUserListStatus(drs[0], "Layout");
                    }
                    else
                    {
                        WriteLogCallBack(userID_new, "没有设置页面布局，该用户登录时不会自动打开此策略");
                    }
                    // Separator line after each template row, shown in the list box only.
                    WriteLogCallBack("", "------");
                }
            }

            // Sent once the loops end, whether they ran out or were stopped, so the UI switches to
            // its finished state.
            WriteLogCallBack("", "complete");
        }

        /// <summary>
        /// 替换启动参数
        /// </summary>
        /// <param name="oldParameterXml">原始启动参数</param>
        /// <param name="userID_new">复制目标用户号</param>
        /// <param name="m_userId">源模板用户号</param>
        /// <returns></returns>
        public string ReplaceParameter(string oldParameterXml, string userID_new,string m_userId)
        {
            // LoadXml throws XmlException when oldParameterXml is not well-formed; nothing here
            // catches it.
            System.Xml.XmlDocument sendParameterXmlDoc = new System.Xml.XmlDocument();
            sendParameterXmlDoc.LoadXml(oldParameterXml);
            System.Xml.XmlNodeList sendParameterXmlNodeList = sendParameterXmlDoc.SelectNodes("Parameters/Parameter/FieldValue"); //手工拼出规则号（只有一个）
            for (int j = 0; j < sendParameterXmlNodeList.Count; j++)
            {
                System.Xml.XmlNode sendParameterXmlNode = sendParameterXmlNodeList[j];
                string rulerNOString = sendParameterXmlNode.InnerText;
                Regex regex = new Regex(@"\d{5}-\d{3}");
                // Rewrites a value that contains a ddddd-ddd pattern and starts with the template
                // user ID: the new ID is joined to six characters taken from position 3. Example:
                // "12345-678" with m_userId "123" and userID_new "456" gives "456" + "45-678" =
                // "45645-678". A regex match guarantees at least nine characters, so the Substring
                // call stays in range.
                if (regex.IsMatch(rulerNOString) && rulerNOString.Substring(0, 3) == m_userId)
                {
                    sendParameterXmlNode.InnerText = userID_new + rulerNOString.Substring(3, 6);
                }
            }
            // Returns the whole document text, whether or not any node changed.
            return sendParameterXmlDoc.InnerXml;
        }
        
        #region 工具方法

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSqlValue(string value)
        {
            // Doubles single quotes so the value stays inside a quoted SQL literal: "a'b" becomes
            // "a''b". Null stays null, which string.Format renders as empty.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 取得默认快捷交易页ID
        /// </summary>
        /// <param name="userID"></param>
        /// <returns></returns>
        private string GetDefaultPageID(string userID)
        {
            // The filter is a WHERE fragment that QueryTableSyncDBData applies to the page table.
            PortfolioPageTableAccess portfoliopage = new PortfolioPageTableAccess();
            DataTable dtPage = portfoliopage.QueryTableSyncDBData(CallBackClass.ClientSession, string.Format(" UserID = '{0}'", EscapeSqlValue(userID)));
            // No page yet: inserts one named 快捷交易 with PageOrder -1 and a PageID one above the
            // highest PageID across all users (8 when the table's maximum is 7), then reads the
            // pages again.
            if (dtPage.Rows.Count == 0)
            {
                PortfolioPageTableAccess portfoliopageinster = new PortfolioPageTableAccess();
                string sql = String.Format(" insert into PortfolioPageTable (PageID,PageName,UserID,PageOrder) select max(PageID)+1,'快捷交易','{0}',-1 from PortfolioPageTable", EscapeSqlValue(userID));
                portfoliopageinster.ModifyTableSyncDBLib(CallBackClass.ClientSession, sql, "1");
                dtPage = portfoliopage.QueryTableSyncDBData(CallBackClass.ClientSession, string.Format(" UserID = '{0}'", EscapeSqlValue(userID)));
            }
            // A PageOrder -1 page wins; otherwise the first page returned is used.
            DataRow[] drs = dtPage.Select(String.Format("PageOrder='-1'"));
            if (drs.Length > 0)
            {
                return drs[0]["PageID"].ToString();
            }
            return dtPage.Rows[0]["PageID"].ToString();
        }

        /// <summary>
        /// 写log消息
        /// </summary>
        /// <param name="userID">当前处理用户</param>
        /// <param name="msg">当前消息</param>
        private void WriteLogCallBack(string userID, string msg)
        {
            // Called from the worker. BeginInvoke queues CopyCallBack on the UI thread without
            // waiting, and before the handle exists or after disposal the message is dropped
            // instead of posted.
            if (IsHandleCreated && !IsDisposed)
            {
                BeginInvoke(new WriteLogMessageHander(CopyCallBack), new object[] { userID, msg });               
            }
        }

        /// <summary>
        /// 清除目标用户表格选中状态
        /// </summary>
        private void ClearDataGridViewSelected()
        {
            // Touches grid rows, so it must run on the UI thread; DoCopy calls it inside Invoke.
            foreach (DataGridViewRow dGVRow in dataGridViewUserList.Rows)
            {
                dGVRow.Selected = false;
            }
        }

        /// <summary>
        /// 在界面线程上显示确认窗口
        /// </summary>
        private DialogResult ShowConfirmDialog(InsertConfirmDialog dialog)
        {
            // Invoke is synchronous, so the worker blocks until the modal dialog, owned by this
            // form, is closed; the result is carried out through the closure.
            DialogResult result = DialogResult.None;
            Invoke((MethodInvoker)delegate { result = dialog.ShowDialog(this); });
            return result;
        }

        /// <summary>
        /// 在界面线程上设置用户状态列
        /// </summary>
        private void SetUserListStatus(DataRow row, string column)
        {
            // The row is bound to the grid, so the write is marshalled to the UI thread and the
            // worker waits for it.
            Invoke((MethodInvoker)delegate { row[column] = true; });
        }

        /// <summary>
        /// 取得目标用户交易方案号
        /// </summary>
        /// <param name="portfolioID_template">模板交易方案号</param>
        /// <param name="portfolioCode_template">模板交易方案</param>
        /// <param name="userID_new">目标用户</param>
        /// <param name="isHasCurrentPortfolio">目标用户是否有此交易方案</param>
        /// <returns></returns>
        private string GetNewPortfolioID(string portfolioID_template, string portfolioCode_template, string userID_new, ref bool isHasCurrentPortfolio)
        {
            string portfolioID_new = "";
            // 检查用户是否已有交易方案
            PortfolioTableAccess portfolio = new PortfolioTableAccess();
            string sql = string.Format(" PortfolioCode = '{0}' and UserID='{1}'", EscapeSqlValue(portfolioCode_template), EscapeSqlValue(userID_new));// 模板的交易方案名在其它用户存在，并不影响此处代码执行后的逻辑功能
            DataTable dtPortfolio = portfolio.QueryTableSyncDBData(CallBackClass.ClientSession, sql);
            // A portfolio already owned by this user under the template's code is reused, and its
            // ID is taken from the first match.
            if (dtPortfolio.Rows.Count > 0)
            {
                portfolioID_new = dtPortfolio.Rows[0]["PortfolioID"].ToString().Trim();
                isHasCurrentPortfolio = true;
            }
            else
            {
                if (radioButtonDefault.Checked)
                {
                    // Default rule: the ID comes from CallBackClass.GetPortfolioID.
                    portfolioID_new = CallBackClass.GetPortfolioID();
                }
                else
                {
                    // Template-plus-user rule, the radio button selected by default: the template
                    // ID's last three characters are replaced by the user ID, so "P01123" with
                    // user "456" gives "P01456". An ID of three characters or fewer has the user
                    // ID appended, so "AB" gives "AB456".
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
        /// 复制DTSUserPortfolioStrategyTable+CopyPortfolioInfo + CopyPortfolioContentTable
        /// </summary>
        /// <param name="portfolioID_new"></param>
        /// <param name="userID_old"></param>
        /// <param name="portfolioID_old"></param>
        /// <param name="strategyID_old"></param>
        /// <param name="svnVersion_old"></param>
        /// <returns>复制结果</returns>
        private int CopyPortfolioData(string userID_new, string portfolioID_new, string userID_old, string portfolioID_old, string strategyID_old, string svnVersion_old, string pageID_new, bool isHasCurrentPortfolio)
        {
            bool copyPortfolioResult = false; //结果，默认false
            bool copyPortfolioContentResult = false;
            // The portfolio header and contents are copied only for a new portfolio; a reused one
            // keeps its own rows and leaves copyPortfolioContentResult false.
            if (!isHasCurrentPortfolio)
            {
                // 复制DTSPortfolioTable
                CopyPortfolioInfo(portfolioID_new, userID_new, portfolioID_old, pageID_new);

                // 复制PortfolioContentTable
                copyPortfolioContentResult = CopyPortfolioContentTable(portfolioID_new, portfolioID_old, userID_new);
            }

            // 复制DTSUserPortfolioStrategyTable
            copyPortfolioResult = CopyDTSUserPortfolioStrategyTable(userID_new, portfolioID_new, userID_old, portfolioID_old, strategyID_old, svnVersion_old);
            // Return codes: 0 when both the strategy link and the contents were inserted, 1 when
            // neither was, 2 otherwise. A reused portfolio therefore gives 2 or 1, and
            // CopyPortfolioInfo's result does not enter the code.
            if (copyPortfolioResult)
            {
                if (copyPortfolioContentResult)
                {
                    return 0;
                }
            }
            if (!copyPortfolioResult && !copyPortfolioContentResult)
            {
                return 1;
            }
            else
            {
                return 2;
            }
        }

        /// <summary>
        /// 复制DTSStrategyPermissibleTable
        /// </summary>
        /// <param name="userID_new"></param>
        /// <param name="strategyID_old"></param>
        /// <param name="userID_old"></param>
        /// <returns>复制结果, 不需要判断是否是Public，若是则跳过；若是Person，将OwnerID家到DTSStrategyPermissibleTable</returns>
        private bool CopyStrategyPermissibleTable(string userID_new, string strategyID_old, string userID_old)
        {
            // Status is 2 for a strategy whose PublicType is "1" and 4 otherwise, which includes a
            // strategy that is not found.
            string status = "2";
            string publicType = "";
            DTSStrategyListTableAccess tblStrategyListTableAccess = new DTSStrategyListTableAccess();
            // Only PublicType is read from this query's result.
            DataTable dttStrategy = tblStrategyListTableAccess.QueryTableSyncDBData_ByClient(CallBackClass.ClientSession, string.Format(" select l.StrategyID,l.StrategyName,l.Description,l.StrategyCategory,l.UserID,l.PublicType , l.IsCharge,l.ChargeDescription,l.PublicVersionID,'0' as ReleaseNo from dbo.DTSStrategyListTable l  where l.StrategyID = '{0}'", EscapeSqlValue(strategyID_old)));
            if (dttStrategy.Rows.Count > 0)
            {
                publicType = dttStrategy.Rows[0]["PublicType"].ToString().Trim();
            }
            if (publicType == "1")
            {
                status = "2";
            }
            else
            {
                status = "4";
            }
            // Grants the target user (PermitDealerID) a row on the template owner's (OwnerID)
            // strategy; status goes in unquoted as a number.
            string sql = string.Format("insert into DTSStrategyPermissibleTable(OwnerID,StrategyID,Status,PermitDealerID) values ('{0}','{1}',{2},'{3}')", EscapeSqlValue(userID_old), EscapeSqlValue(strategyID_old), status, EscapeSqlValue(userID_new));
            DTSPublicStrategePermissibleTableAccess strategyReleaseAccess = new DTSPublicStrategePermissibleTableAccess();
            bool copyStrategyPermissibleResult = strategyReleaseAccess.ModifyTableSyncDBLib(CallBackClass.ClientSession, sql, "1");
            WriteLogCallBack(userID_new, string.Format("数据库表DTSPublicStrategePermissibleTable插入完成，操作结果：{0}", copyStrategyPermissibleResult ? "成功" : "失败"));
            return copyStrategyPermissibleResult;
        }


        /// <summary>
        /// 复制DTSPortfolioTable
        /// </summary>
        /// <param name="portfolioID_new"></param>
        /// <param name="userID_new"></param>
        /// <param name="portfolioID_template"></param>
        /// <param name="pageID_new"></param>
        /// <returns>复制结果</returns>
        private bool CopyPortfolioInfo(string portfolioID_new, string userID_new, string portfolioID_template, string pageID_new)
        {
            // INSERT ... SELECT copies the template's DTSPortfolioTable row and replaces only
            // PortfolioID, UserID and PageID; if no template row matches, nothing is inserted.
            string sql = string.Format("insert into DTSPortfolioTable(PortfolioID,  PortfolioCode, PortfolioDescription, UserID, ReserveString, PortfolioType, Ranking, PageID, InventoryID, Correlation ) (select '{0}',  PortfolioCode, PortfolioDescription, '{1}', ReserveString, PortfolioType, Ranking, '{2}', InventoryID, Correlation from DTSPortfolioTable where PortfolioID = '{3}') ", EscapeSqlValue(portfolioID_new), EscapeSqlValue(userID_new), EscapeSqlValue(pageID_new), EscapeSqlValue(portfolioID_template));
            bool copyPortfolioResult = m_portfolioTableAccess.ModifyTableSyncDBLib(CallBackClass.ClientSession, sql, "1");
            WriteLogCallBack(userID_new, string.Format("数据库表PortfolioTable插入完成，操作结果：{0}", copyPortfolioResult ? "成功" : "失败"));
            return copyPortfolioResult;
        }

        /// <summary>
        /// 插入新记录并返回新产生的页ID值
        /// </summary>
        /// <param name="userID_new">目标用户号</param>
        /// <returns>未插入成功则返回-1</returns>
        private string InsertPortfolioShortCutInfo(string userID_new)
        {
            // Same max(PageID)+1 insert that GetDefaultPageID uses; the re-read below, not the
            // insert's result, decides what is returned.
            string sql = String.Format(" insert into PortfolioPageTable (PageID,PageName,UserID,PageOrder) select max(PageID)+1,'快捷交易','{0}',-1 from PortfolioPageTable", EscapeSqlValue(userID_new));
            m_portfolioPageTableAccess.ModifyTableSyncDBLib(CallBackClass.ClientSession, sql, "1");

            DataTable dtPages = m_portfolioPageTableAccess.QueryTableSyncDBData(CallBackClass.ClientSession, string.Format(" UserID = '{0}'", EscapeSqlValue(userID_new)));
            // Returns "-1" when the user still has no pages, or has none with PageOrder -1;
            // otherwise the first -1 page's ID, trimmed.
            if (dtPages.Rows.Count == 0)
            {
                return "-1";
            }
            DataRow[] drs = dtPages.Select("PageOrder=-1");
            if (drs.Length > 0)
            {
                return drs[0]["PageID"].ToString().Trim();
            }
            return "-1";
        }

        /// <summary>
        /// 复制DTSUserPortfolioStrategyTable
        /// </summary>
        /// <param name="userID_new"></param>
        /// <param name="portfolioID_new"></param>
        /// <param name="userID_old"></param>
        /// <param name="portfolioID_old"></param>
        /// <param name="strategyID_old"></param>
        /// <param name="svnVersion_old"></param>
        /// <returns>复制结果</returns>
        private bool CopyDTSUserPortfolioStrategyTable(string userID_new, string portfolioID_new, string userID_old, string portfolioID_old, string strategyID_old, string svnVersion_old)
        {
            // Copies the template user's link row for this portfolio, strategy and version to the
            // new user and portfolio, taking StrategyID and SVNVersion from the source row.
            string sql = string.Format("INSERT INTO DTSUserPortfolioStrategyTable(UserID,PortfolioID,StrategyID,SVNVersion) (SELECT '{0}','{1}',StrategyID,SVNVersion FROM DTSUserPortfolioStrategyTable WHERE UserID ='{2}'  AND PortfolioID ='{3}' AND StrategyID ='{4}' AND SVNVersion = '{5}')", EscapeSqlValue(userID_new), EscapeSqlValue(portfolioID_new), EscapeSqlValue(userID_old), EscapeSqlValue(portfolioID_old), EscapeSqlValue(strategyID_old), EscapeSqlValue(svnVersion_old));

           
            bool copyPortfolioResult = m_portfolioStrategyAccess.ModifyTableSyncDBLib(CallBackClass.ClientSession, sql, "1");
            if (copyPortfolioResult)
            {
                WriteLogCallBack(userID_new, string.Format("数据库表DTSUserPortfolioStrategyTable插入完成，操作结果：成功"));
            }
            else if(CallBackClass.IsConnectSCS)
            {
                WriteLogCallBack(userID_new, string.Format("当前交易方案与交易策略的绑定关系已存在！"));
            }
            else
            {
                WriteLogCallBack(userID_new, string.Format("数据库表DTSUserPortfolioStrategyTable插入完成，操作结果：失败！"));
            }
            return copyPortfolioResult;
        }

        /// <summary>
        /// CopyPortfolioContentTable
        /// </summary>
        /// <param name="portfolioID_new"></param>
        /// <param name="portfolioID_template"></param>
        /// <param name="userID_new"></param>
        /// <returns>复制结果</returns>
        private bool CopyPortfolioContentTable(string portfolioID_new, string portfolioID_template, string userID_new)
        {
            // Copies every content row of the template portfolio under the new PortfolioID,
            // keeping ContentNo and the order fields.
            string sql = string.Format("Insert into PortfolioContentTable(PortfolioID,ContentNo,IssueCode,MarketCode,Quantity,BuySell,Price) Select '{0}',ContentNo,IssueCode,MarketCode,Quantity,BuySell,Price from PortfolioContentTable Where PortfolioID ='{1}'", EscapeSqlValue(portfolioID_new), EscapeSqlValue(portfolioID_template));
            bool copyPortfolioContentResult = m_portfolioContentAccess.ModifyTableSyncDBLib(CallBackClass.ClientSession, sql, "1");
            WriteLogCallBack(userID_new, string.Format("数据库表PortfolioContentTable插入完成，操作结果：{0}", copyPortfolioContentResult ? "成功" : "失败"));
            return copyPortfolioContentResult;
        }

        /// <summary>
        /// 从服务器获取策略参数XML
        /// </summary>
        /// <param name="portfolioID_old"></param>
        /// <param name="strategyID_old"></param>
        /// <param name="svnVersion_old"></param>
        /// <returns></returns>
        private string GetParametersXml(string portfolioID_old, string strategyID_old, string svnVersion_old)
        {
            string parameterXml_old = "";
            // Cache key in CallBackClass.SSParameters in the form "portfolio#strategy#version",
            // for example "P1#S2#7_1".
            string key = string.Format("{0}#{1}#{2}", portfolioID_old, strategyID_old, svnVersion_old);
            // Only an absent key triggers a request and a wait; a key already present, even with
            // the null entry of an earlier request, is read at once.
            if (!CallBackClass.SSParameters.ContainsKey(key))
            {
                GetParameters(portfolioID_old, strategyID_old, svnVersion_old);
                DateTime BeginDate = DateTime.Now;
                // Polls every 100 ms until the entry is no longer null; with a limit of N seconds
                // from GetOverTimeSecond that is about 10N checks.
                while (true)
                {
                    if (CallBackClass.SSParameters[key] != null)
                    {
                        break;
                    }
                    else
                    {
                        Thread.Sleep(100);
                        TimeSpan ts = DateTime.Now - BeginDate;
                        if (ts.TotalSeconds >= DataAccess.Data.CommonData.GetOverTimeSecond())
                        {
                            // On timeout a message box is shown and "" returned, which
                            // SaveParameter treats as nothing to save.
                            MessageBox.Show("服务器操作超时！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return "";
                        }
                    }
                }
            }
            if (CallBackClass.SSParameters[key] == null)
            {
                parameterXml_old = "";
            }
            else
            {
                SCSMessage.G41 response = CallBackClass.SSParameters[key];
                // ResponseType "2" yields ""; any other response returns its Details.
                if (response.ResponseType == "2")
                {
                    parameterXml_old = "";
                }
                else
                {
                    parameterXml_old = response.Details;
                }
            }
            return parameterXml_old;
        }

        /// <summary>
        /// 向服务器请求策略参数
        /// </summary>
        /// <param name="portfolioID"></param>
        /// <param name="strategyID"></param>
        /// <param name="svnVersion"></param>
        private void GetParameters(string portfolioID, string strategyID, string svnVersion)
        {
            string key = portfolioID + "#" + strategyID + "#" + svnVersion;
            // The lock stops concurrent callers adding the same key twice; the null placeholder is
            // the entry GetParametersXml waits on.
            lock (CallBackClass.SSParameters)
            {
                if (!CallBackClass.SSParameters.ContainsKey(key))
                {
                    CallBackClass.SSParameters.Add(key, null);
                }
            }
            SCSMessage.G41 request = new SCSMessage.G41();
            request.MessageType = "G41";
            request.PortfolioID = portfolioID;
            request.CodeID = strategyID;
            request.VersionID = svnVersion;
            // The request goes out under CallBackClass.OwnerID rather than the template user.
            request.UserID = CallBackClass.OwnerID;
            request.SendMsg();
        }

        /// <summary>
        /// 保存参数
        /// </summary>
        /// <param name="userID_new"></param>
        /// <param name="portfolioID_new"></param>
        /// <param name="userID_old"></param>
        /// <param name="portfolioID_old"></param>
        /// <param name="strategyID_old"></param>
        /// <param name="versionID_old"></param>
        /// <param name="parameterXml_old"></param>
        /// <returns>保存结果</returns>
        private int SaveParameter(string userID_new, string portfolioID_new, string userID_old, string portfolioID_old, string strategyID_old, string versionID_old, string parameterXml_old)
        {
            // Empty XML means nothing was fetched or supplied, so nothing is sent and 0 is
            // returned.
            if (parameterXml_old == "")
            {
                return 0;
            }
            //组装参数
            SCSMessage.G43 request = new SCSMessage.G43();
            request.MessageType = "G43";
            // Saved under the new portfolio and user, but with the template's strategy and
            // version.
            request.PortfolioID = portfolioID_new;
            request.CodeID = strategyID_old;
            request.VersionID = versionID_old;
            request.Details = parameterXml_old;
            request.UserID = userID_new;
            request.SendMsg();
            request = request.GetResponse() as SCSMessage.G43;
            // 0 covers success, empty input and a missing response; only an explicit response
            // other than "1" gives 1.
            if (request == null)
            {
                return 0;
            }
            if (request.ResponseType != "1")
            {
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// 保存参数,从服务器获取策略参数
        /// </summary>
        /// <param name="userID_new"></param>
        /// <param name="portfolioID_new"></param>
        /// <param name="userID_old"></param>
        /// <param name="portfolioID_old"></param>
        /// <param name="strategyID_old"></param>
        /// <param name="versionID_old"></param>
        /// <returns>保存结果</returns>
        private int SaveParameter(string userID_new, string portfolioID_new, string userID_old, string portfolioID_old, string strategyID_old, string versionID_old)
        {
            // Fetches the template's XML from the server first, with the wait and timeout of
            // GetParametersXml.
            string parameterXml_old = GetParametersXml(portfolioID_old, strategyID_old, versionID_old);
            return SaveParameter(userID_new, portfolioID_new, userID_old, portfolioID_old, strategyID_old, versionID_old, parameterXml_old);
        }
        /// <summary>
        /// 复制策略日程
        /// </summary>
        /// <param name="userID_new"></param>
        /// <param name="portfolioID_new"></param>
        /// <param name="portfolioID_old"></param>
        /// <param name="strategyID_old"></param>
        /// <param name="svnVersion_old"></param>
        /// <returns>复制结果</returns>
        private int CopyStrategyScheduleTable(string userID_new, string portfolioID_new, string portfolioID_old, string strategyID_old, string svnVersion_old)
        {
            // An existing schedule for the new portfolio, strategy and version counts as done and
            // returns 0.
            if (CheckScheduleIsExist(userID_new, portfolioID_new, strategyID_old, svnVersion_old))
            {
                return 0;
            }
            // Copies all template schedule rows for this strategy and version, CreateTime
            // included, replacing only PortfolioID.
            string sql = string.Format("insert into DTSStrategyScheduleTable(PortfolioID,StrategyID,SVNVersion,StartSSTime,EndSSTime,OperationType,ReserveString,CreateTime,SSOvernightFlag) select '{0}',StrategyID,SVNVersion,StartSSTime,EndSSTime,OperationType,ReserveString,CreateTime,SSOvernightFlag from DTSStrategyScheduleTable where PortfolioID = '{1}' and StrategyID='{2}' and SVNVersion ='{3}' ", EscapeSqlValue(portfolioID_new), EscapeSqlValue(portfolioID_old), EscapeSqlValue(strategyID_old), EscapeSqlValue(svnVersion_old));
            bool copyScheduleResult = m_strategyScheduleAccess.ModifyTableSyncDBLib(CallBackClass.ClientSession, sql, "1");
            WriteLogCallBack(userID_new, string.Format("数据库表DTSStrategyScheduleTable插入完成，操作结果：{0}", copyScheduleResult ? "成功" : "失败"));
            // 1 for a failed insert, 0 otherwise.
            if (!copyScheduleResult)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// 复制策略日程
        /// </summary>
        /// <param name="userID_new"></param>
        /// <param name="portfolioID_new"></param>
        /// <param name="portfolioID_old"></param>
        /// <param name="strategyID_old"></param>
        /// <param name="svnVersion_old"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="operationType"></param>
        /// <returns></returns>
        private int CopyStrategyScheduleTable(string userID_new, string portfolioID_new, string portfolioID_old, string strategyID_old, string svnVersion_old, string startTime, string endTime, string operationType,string ssOvernightFlag)
        {
            // Existence is checked first, so a prompted run never adds a second schedule for the
            // same portfolio, strategy and version.
            if (CheckScheduleIsExist(userID_new, portfolioID_new, strategyID_old, svnVersion_old))
            {
                return 0;
            }
            // With both times empty the template rows are copied instead; that overload repeats
            // the existence check.
            if (startTime == "" && endTime == "")
            {
                return CopyStrategyScheduleTable(userID_new, portfolioID_new, portfolioID_old, strategyID_old, svnVersion_old);
            }
            else
            {
                // Inserts one row from the given values, with an empty ReserveString and the
                // server's getdate() as CreateTime; if only one time is empty it is stored as an
                // empty string.
                string sql = string.Format("insert into DTSStrategyScheduleTable(PortfolioID,StrategyID,SVNVersion,StartSSTime,EndSSTime,OperationType,ReserveString,CreateTime,SSOvernightFlag) values( '{0}','{1}','{2}','{3}','{4}','{5}','',getdate(),'{6}' )", EscapeSqlValue(portfolioID_new), EscapeSqlValue(strategyID_old), EscapeSqlValue(svnVersion_old), EscapeSqlValue(startTime), EscapeSqlValue(endTime), EscapeSqlValue(operationType), EscapeSqlValue(ssOvernightFlag));
                bool copyScheduleResult = m_strategyScheduleAccess.ModifyTableSyncDBLib(CallBackClass.ClientSession, sql, "1");
                WriteLogCallBack(userID_new, string.Format("数据库表DTSStrategyScheduleTable插入完成，操作结果：{0}", copyScheduleResult ? "成功" : "失败"));
                if (!copyScheduleResult)
                {
                    return 1;
                }
            }
            return 0;
        }

        /// <summary>
        /// 检查是否已经存在策略日程
        /// </summary>
        /// <param name="userID_new"></param>
        /// <param name="portfolioID_new"></param>
        /// <param name="strategyID_old"></param>
        /// <param name="svnVersion_old"></param>
        /// <returns></returns>
        private bool CheckScheduleIsExist(string userID_new, string portfolioID_new, string strategyID_old, string svnVersion_old)
        {
            DTSStrategyScheduleTableAccess dtsStrategyScheduleTableAccess = new DTSStrategyScheduleTableAccess();
            // Looks up by the new portfolio plus the template's strategy and version; the user ID
            // is used only in the log line.
            string sqlCaseStr = string.Format("select PortfolioID, StrategyID, SVNVersion, StartSSTime, EndSSTime, OperationType,SSOvernightFlag from DTSStrategyScheduleTable where PortfolioID = '{0}' and StrategyID = '{1}' and SVNVersion = '{2}'", EscapeSqlValue(portfolioID_new), EscapeSqlValue(strategyID_old), EscapeSqlValue(svnVersion_old));
            DataTable dtbl = dtsStrategyScheduleTableAccess.CommonQueryTableSyncDBData(CallBackClass.ClientSession, sqlCaseStr);
            // A null result counts as no schedule.
            if (dtbl != null && dtbl.Rows.Count > 0)
            {
                WriteLogCallBack(userID_new, string.Format("此日程已存在！PortfolioID:{0} StrategyID:{1} Version:{2}", portfolioID_new, strategyID_old, svnVersion_old));
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获取策略Lua源码
        /// </summary>
        /// <param name="portfolioID_old"></param>
        /// <param name="strategyID_old"></param>
        /// <param name="versionID_old"></param>
        /// <param name="userID_old"></param>
        /// <returns></returns>
        public string GetLuaSource(string portfolioID_old, string strategyID_old, string versionID_old, string userID_old)
        {
            string luaSource = string.Empty;
            // Requests one strategy version's source as userID_old, sending CodeType "2" with it.
            try
            {
                SCSMessage.G05 request = new SCSMessage.G05();
                request.CodeID = strategyID_old;
                request.CodeType = "2";
                request.MessageType = "G05";
                request.UserID = userID_old;
                request.VersionID = versionID_old;
                request.SendMsg();
                request = request.GetResponse() as SCSMessage.G05;
                if (request == null)
                {
                    return "";
                }
                // A refusal shows the mapped reason in a message box and returns "", while a
                // missing response returns "" silently.
                if (request.ResponseType != "1")
                {
                    MessageBox.Show(CommonClass.getMappingString(request.RejectReason), CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    luaSource = "";
                    return luaSource;
                }

                luaSource = request.Details;

                return luaSource;
            }
            catch (Exception err)
            {
                // Any exception is logged, shown in a message box and turned into "".
                log.Error(err);
                MessageBox.Show(err.Message, CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return "";
            }
        }

        private bool Submit(string strategyID_old, string strategyName_old, string versionID_old, string publishID_old, string content_old, string userID_new)
        {
            // Submits content_old as code under userID_new, keeping the template's strategy ID,
            // name and version and passing publishID_old as PublicType; the description and
            // category fields are fixed texts.
            try
            {
                //组装参数
                SCSMessage.G27 request = new SCSMessage.G27();
                request.MessageType = "G27";
                request.StrategyName = strategyName_old;
                request.SubmitType = "1";
                request.CodeID = strategyID_old;
                request.VersionID = versionID_old;
                request.Details = content_old;
                request.Description = "Copy strategy";
                request.StrategyCategory = "Category";
                request.MainDescription = "copy strategy";
                request.UserID = userID_new;
                request.PublicType = publishID_old;
                request.SendMsg();
                request = request.GetResponse() as SCSMessage.G27;
                if (request == null)
                {
                    return false;
                }
                if (request.ResponseType != "1")
                {
                    return false;
                }
                // On success the response Details go into m_versionTree and true is returned; no
                // response, a refusal or an exception give false.
                m_versionTree = request.Details;
                return true;
            }
            catch (Exception err)
            {
                log.Error(err);
                MessageBox.Show(err.Message, CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }

        public int CopyLuaSource(string portfolioID_old, string strategyID_old, string strategyName_old, string versionID_old, string publishID_old, string userID_old, string userID_new)
        {
            // Three server calls in order: fetch the template source, submit it for the new user,
            // then publish it. Returns 0 only when the publish response is "1", and any earlier
            // failure returns 1.
            bool result = false;

            // 1、获取Lua发布源码Details
            string luaSource;
            luaSource = GetLuaSource(portfolioID_old, strategyID_old, versionID_old, userID_old);

            // 2、获取代码版本号新增
            result = Submit(strategyID_old, strategyName_old, versionID_old, publishID_old, luaSource, userID_new);
            if (!result)
            {
                return 1;
            }

            // 3、发布代码 G31
            try
            {
                SCSMessage.G31 request = new SCSMessage.G31();
                request.MessageType = "G31";
                request.CodeID = strategyID_old;
                request.VersionID = versionID_old;
                request.ReleaseNo = "";
                request.ReleaseNote = "";
                request.UserID = userID_new;
                // 强制修改发布号，相应的规则服务也相应修改
                request.PublishType = publishID_old;
                // ReleaseNo was just set to "", so it becomes "_" plus the publish ID, for example
                // "_3".
                request.ReleaseNo = request.ReleaseNo + "_" + publishID_old;
                request.SendMsg();
                request = request.GetResponse() as SCSMessage.G31;
                if (request == null)
                {
                    return 1;
                }
                if (request.ResponseType != "1")
                {
                    return 1;
                }
                return 0;
            }
            catch (Exception err)
            {
                log.Error(err);
                MessageBox.Show(err.Message, CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return 1;
            }
        }

        /// <summary>
        /// 获取最新版本属性ID
        /// </summary>
        /// <param name="userID_old"></param>
        /// <param name="portfolioID_old"></param>
        /// <param name="strategyID_old"></param>
        /// <param name="versionID_old"></param>
        /// <returns></returns>
        private string LoadGUIPropertyVersion(string userID_old, string portfolioID_old, string strategyID_old, string versionID_old)
        {
            // Asks the server for the template strategy's current property version and returns
            // CurSVNVersion trimmed, or "" on no response or a refusal; a refusal is also logged
            // at debug level.
            SCSMessage.G37 request = new SCSMessage.G37();
            request.MessageType = "G37";
            request.PortfolioID = portfolioID_old;
            request.CodeID = strategyID_old;
            request.VersionID = versionID_old;
            request.UserID = userID_old;
            request.SendMsg();
            request = request.GetResponse() as SCSMessage.G37;
            //获取返回信息
            if (request == null)
            {
                return "";
            }
            if (request.ResponseType != "1")
            {
                log.Debug("Send_G37 faild! \r\n");
                return "";
            }
            return request.CurSVNVersion.Trim();
        }

        /// <summary>
        /// 下载WIN M.XML
        /// </summary>
        /// <param name="userID_old"></param>
        /// <param name="portfolioID_old"></param>
        /// <param name="strategyID_old"></param>
        /// <param name="versionID_old"></param>
        /// <returns></returns>
        private string DownloadOldSMXML(string userID_old, string portfolioID_old, string strategyID_old, string versionID_old, string userID_new)
        {
            // The property version is sent with the style request even when it came back empty.
            string propertyVersion = LoadGUIPropertyVersion(userID_old, portfolioID_old, strategyID_old, versionID_old);
            SCSMessage.G19 response = new SCSMessage.G19();
            response.MessageType = "G19";
            response.PortfolioID = portfolioID_old;
            response.CodeID = strategyID_old;
            response.VersionID = versionID_old;
            response.UserID = userID_old;
            response.PropertyVersionID = propertyVersion;
            response.SendMsg();
            response = response.GetResponse() as SCSMessage.G19;
            // No response returns "" without a log line.
            if (response == null)
            {
                return "";
            }
            if (response.ResponseType != "1")
            {
                // An empty RejectReason is reported as the template having no style; otherwise the
                // reason and its mapped text are logged.
                if (response.RejectReason == "")
                {
                    //当源样式没有更新时，响应会没有详细信息
                    WriteLogCallBack(userID_new, string.Format("该模板没有设置样式!"));
                }
                else
                {
                    WriteLogCallBack(userID_new, string.Format("取得模板样式失败! RejectReason:{0}, Detail:{1}", response.RejectReason, CommonClass.getMappingString(response.RejectReason)));
                }
                return "";
            }
            WriteLogCallBack(userID_new, string.Format("取得模板样式成功!"));
            // Success returns the style text, which DoCopy passes unchanged to CopySMXMLStyle.
            return response.Details;
        }

        /// <summary>
        /// 复制XMLStyle
        /// </summary>
        /// <param name="userID_old"></param>
        /// <param name="portfolioID_old"></param>
        /// <param name="strategyID_old"></param>
        /// <param name="versionID_old"></param>
        /// <param name="userID_new"></param>
        /// <param name="detailsStr"></param>
        /// <returns></returns>
        private int CopySMXMLStyle(string userID_old, string portfolioID_old, string strategyID_old, string versionID_old, string userID_new, string portfolioID_new, string detailsStr)
        {
            // Uploads detailsStr as the style for the new portfolio and user, with the template's
            // strategy and version.
            SCSMessage.G21 response = new SCSMessage.G21();
            response.MessageType = "G21";
            response.PortfolioID = portfolioID_new;
            response.CodeID = strategyID_old;
            response.VersionID = versionID_old;
            response.Description = "copyXML";
            response.UserID = userID_new;
            response.Details = detailsStr;
            response.SendMsg();
            response = response.GetResponse() as SCSMessage.G21;
            if (response == null)
            {
                // 1 for no response or a refusal, with the refusal logged, and 0 on success.
                return 1;
            }
            if (response.ResponseType != "1")
            {
                WriteLogCallBack(userID_new, string.Format("保存XML样式失败! RejectReason:{0}, Detail:{1}", response.RejectReason, CommonClass.getMappingString(response.RejectReason)));
                return 1;
            }
            WriteLogCallBack(userID_new, string.Format("保存XML样式成功!"));
            log.Debug(string.Format("Strategy Mointory upload success! Name:{4} P:{0} S:{1} V:{2} U:{3} ResponseVersion:{5} \r\n", portfolioID_old, strategyID_old, versionID_old, userID_old, "", response.VersionID));
            return 0;
        }


        /// <summary>
        /// 取得用户首个快捷交易页ID
        /// </summary>
        /// <param name="userID_new"></param>
        /// <returns></returns>
        private string GetShortCutPageID(string userID_new)
        {
            // Returns the first page with PageOrder -1 for the user, and otherwise creates one
            // through InsertPortfolioShortCutInfo, which can return "-1".
            DataTable dtPages = m_portfolioPageTableAccess.QueryTableSyncDBData(CallBackClass.ClientSession, string.Format(" UserID = '{0}'", EscapeSqlValue(userID_new)));
            DataRow[] drs = dtPages.Select("PageOrder=-1");
            if (drs.Length > 0)
            {
                return drs[0]["PageID"].ToString();
            }
            // oh,no.. you don't have a page manager.there you go!
            return InsertPortfolioShortCutInfo(userID_new);
        }

        /// <summary>
        /// 复制快捷交易-》20100622新的快捷交易机制里已废弃此方法
        /// </summary>
        /// <param name="userID_new"></param>
        /// <param name="portfolioID_new"></param>
        /// <param name="pageID_new"></param>
        /// <param name="strategyID_old"></param>
        /// <param name="strategyName_old"></param>
        /// <param name="versionID_old"></param>
        /// <returns></returns>
        private int CopyShortCut(string userID_new, string portfolioID_new, string pageID_new, string strategyID_old, string strategyName_old,
        string versionID_old, string layout_ID)
        {
            // Maps UpdatePortfolioinPageTable's bool to the 0/1 codes that the other copy methods
            // return.
            bool copyShortCutResult = UpdatePortfolioinPageTable(pageID_new, portfolioID_new, userID_new);
            if (!copyShortCutResult)
            {
                return 1;
            }

            return 0;
        }


        /// <summary>
        /// 复制布局
        /// </summary>
        /// <param name="userID_new"></param>
        /// <param name="portfolioID_new"></param>
        /// <param name="pageID_new"></param>
        /// <param name="strategyID_old"></param>
        /// <param name="strategyName_old"></param>
        /// <param name="versionID_old"></param>
        /// <returns></returns>
        private int CopyLayout(string userID_new, string portfolioID_new, string pageID_new, string strategyID_old, string strategyName_old,
        string versionID_old, string layout_ID)
        {
            // Maps InsertLayoutTable's result to 1 on failure and 0 on success; an already stored
            // matching layout counts as success.
            bool copyLayoutResult = InsertLayoutTable(userID_new, portfolioID_new, strategyID_old, strategyName_old, versionID_old, layout_ID);
            if (!copyLayoutResult)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// 将目标交易方案记录放置在DTSPortfolioTable对应到的页ID
        /// </summary>
        /// <param name="pageID_new"></param>
        /// <param name="portfolioID_new"></param>
        /// <param name="userID_new"></param>
        /// <returns></returns>
        private bool UpdatePortfolioinPageTable(string pageID_new, string portfolioID_new, string userID_new)
        {
            // Places the new portfolio on the given page by rewriting its PageID, passing mode "2"
            // as the PortfolioCode update in DoCopy does, whereas the inserts pass "1".
            string sql = string.Format("update dbo.DTSPortfolioTable set PageID ='{0}' where PortfolioID ='{1}'", EscapeSqlValue(pageID_new), EscapeSqlValue(portfolioID_new));
            bool updatePortfolioResult = m_portfolioTableAccess.ModifyTableSyncDBLib(CallBackClass.ClientSession, sql, "2");
            WriteLogCallBack(userID_new, string.Format("设置快捷交易页完成，操作结果：{0}", updatePortfolioResult ? "成功" : "失败"));
            return updatePortfolioResult;
        }

        /// <summary>
        /// 复制布局
        /// </summary>
        /// <param name="userID_new"></param>
        /// <param name="portfolioID_new"></param>
        /// <param name="strategyID_old"></param>
        /// <param name="strategyName_old"></param>
        /// <param name="versionID_old"></param>
        /// <returns></returns>
        private bool InsertLayoutTable(string userID_new, string portfolioID_new, string strategyID_old, string strategyName_old,
            string versionID_old, string layout_ID)
        {
            // An existing matching SM layout is treated as success and nothing is inserted.
            if (IsExistCurrentLayout(userID_new, portfolioID_new, strategyID_old, versionID_old, layout_ID))
            {
                return true;
            }
            // The stored text leaves the version, encoding and name values unquoted, and
            // IsExistCurrentLayout quotes them before parsing. The SM form is 800 by 600 at 0,0,
            // with one Tab naming the new portfolio and the template strategy and version.
            string layoutXml = string.Format(@"<?xml version=1.0 encoding=UTF-8?><Layout><Form name=SM><X>0</X><Y>0</Y><W>800</W><H>600</H><Tab><PID>{0}</PID><SID>{1}</SID><VID>{2}</VID></Tab></Form></Layout>", portfolioID_new, strategyID_old, versionID_old);
            //20100618:替换默认布局方式，使用缺省的布局号
            int layoutItemID = 0;
            CommonAccess commonAccess = new CommonAccess();
            // LayoutItemID comes from CommonAccess for this user and layout number and is inserted
            // unquoted as a number.
            layoutItemID = commonAccess.GetlayoutItemID(CallBackClass.ClientSession, userID_new, layout_ID);
            // CreateTime and TimeStamp both take the server time.
            string sql = string.Format("Insert into DTSUserLayoutTable(UserID, Layout, LayoutID, LayoutItemID, CreateTime, TimeStamp) values ('{0}','{1}','{2}',{3} ,getdate(),getdate())", EscapeSqlValue(userID_new), EscapeSqlValue(layoutXml), EscapeSqlValue(layout_ID), layoutItemID);
            bool insertLayoutResult = m_userLayoutAccess.ModifyTableSyncDBLib(CallBackClass.ClientSession, sql, "1");
            WriteLogCallBack(userID_new, string.Format("数据库表DTSUserLayoutTable插入完成，操作结果：{0}", insertLayoutResult ? "成功" : "失败"));
            return insertLayoutResult;
        }

        /// <summary>
        /// 检查数据库是否当前交易方案的布局
        /// </summary>
        /// <param name="userID_new"></param>
        /// <param name="portfolioID_new"></param>
        /// <param name="strategyID_old"></param>
        /// <param name="versionID_old"></param>
        /// <returns></returns>
        private bool IsExistCurrentLayout(string userID_new, string portfolioID_new, string strategyID_old, string versionID_old, string layout_ID)
        {
            DTSUserLayoutTableAccess dtsUserLayoutTableAccess = new DTSUserLayoutTableAccess();
            // Every layout row of this user under this layout number is examined.
            DataTable dtUserLayoutTable = dtsUserLayoutTableAccess.CommonQueryTableSyncDBData(CallBackClass.ClientSession, string.Format("Select UserID,LayoutID,LayoutItemID,Layout from DTSUserLayoutTable where UserID = '{0}' AND LayoutID = '{1}'", EscapeSqlValue(userID_new), EscapeSqlValue(layout_ID)));
            string layoutStr = "";
            XmlDocument layoutXmlDoc;
            string portfolioID_temp = string.Empty;
            string strategyID_temp = string.Empty;
            string versionID_temp = string.Empty;
            XmlNodeList formXNodeList = null;
            try
            {
                foreach (DataRow dr in dtUserLayoutTable.Rows)
                {
                    layoutStr = dr["Layout"].ToString().Trim();
                    // Quotes the unquoted forms before parsing, so "<Form name=SM>" becomes "<Form
                    // name="SM">"; only the form names listed here are handled.
                    layoutStr = layoutStr.Replace(@"<?xml version=1.0 encoding=UTF-8?>", @"<?xml version=""1.0"" encoding=""UTF-8""?>");
                    layoutStr = layoutStr.Replace(@"<Form name=ControlBar>", @"<Form name=""ControlBar"">");
                    layoutStr = layoutStr.Replace(@"<Form name=SM>", @"<Form name=""SM"">");
                    layoutStr = layoutStr.Replace(@"<Form name=Lua>", @"<Form name=""Lua"">");
                    layoutStr = layoutStr.Replace(@"<Form name=StrategyManager>", @"<Form name=""StrategyManager"">");
                    layoutStr = layoutStr.Replace(@"<Form name=DTSClient>", @"<Form name=""DTSClient"">");
                    layoutStr = layoutStr.Replace(@"<Form name=DM>", @"<Form name=""DM"">");
                    layoutXmlDoc = new XmlDocument();
                    // Further clean-up by CallBackClass runs before LoadXml.
                    CallBackClass.ConvertToValidXmlStr(ref layoutStr);
                    layoutXmlDoc.LoadXml(layoutStr);// 也满足了标准XML的格式
                    formXNodeList = layoutXmlDoc.SelectNodes("Layout/Form");//得到
                    // Only the first Form of each layout is examined, and only when it is named
                    // SM; its first Tab supplies PID, SID and VID.
                    XmlNode formNode = formXNodeList[0];
                    if (formNode.Attributes["name"].Value.ToString().Trim() != "SM")
                        continue;

                    formXNodeList = formNode.SelectNodes("Tab");
                    XmlNode xNode = formXNodeList[0];
                    
                    portfolioID_temp = xNode.SelectSingleNode("PID").InnerText;
                    strategyID_temp = xNode.SelectSingleNode("SID").InnerText;
                    versionID_temp = xNode.SelectSingleNode("VID").InnerText;
                    // A match on all three values means this layout is already stored.
                    if (portfolioID_temp == portfolioID_new && strategyID_temp == strategyID_old && versionID_temp == versionID_old)
                    {
                        WriteLogCallBack(userID_new, string.Format("当前布局已存在！PortfolioID:{0} StrategyID:{1} Version:{2}", portfolioID_new, strategyID_old, versionID_old));
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as unparsable text or a missing node, is logged and ends the
                // scan; rows not yet read are not checked, and false is returned.
                log.Error(ex);
            }
            return false;
        }
        #endregion


        /// <summary>
        /// form关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CopyStrategyProcessForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            log.Info("form close");
            // Aborts a running worker so it stops issuing Invoke calls against a closing form.
            if (m_subThread != null && m_subThread.IsAlive)
            {
                m_subThread.Abort();
            }
        }


       #region 界面交互

       /// <summary>
        /// 全选/取消
        /// </summary>
        private void checkBoxAll_CheckedChanged(object sender, EventArgs e)
        {
            // Checked is true for both Checked and Indeterminate, so this variant treats an
            // indeterminate master box as ticked.
            if (checkBoxPartAll.Checked)
            {
                checkBoxPart1Template.Checked = true;
                checkBoxPart2Parameter.Checked = true;
                checkBoxPart3Schedule.Checked = true;
                checkBoxPart5Xml.Checked = true;
                checkBoxPart6PageOrder.Checked = true;
                checkBoxPart7Layout.Checked = true;
            }
            else
            {
                checkBoxPart1Template.Checked = false;
                checkBoxPart2Parameter.Checked = false;
                checkBoxPart3Schedule.Checked = false;
                checkBoxPart5Xml.Checked = false;
                checkBoxPart6PageOrder.Checked = false;
                checkBoxPart7Layout.Checked = false;
            }
        }

        private void checkBoPartAll_CheckedChanged(object sender, EventArgs e)
        {
            // Acts only on Checked and Unchecked, so the Indeterminate state that the item handler
            // sets changes nothing. Trace: unticking the master clears item 1, the item handler
            // sets the master Indeterminate (Checked turns true, so this handler runs again and
            // does nothing), and once the last item is cleared the master returns to Unchecked.
            if (checkBoxPartAll.CheckState == CheckState.Checked)
            {
                checkBoxPart1Template.Checked = true;
                checkBoxPart2Parameter.Checked = true;
                checkBoxPart3Schedule.Checked = true;
                checkBoxPart5Xml.Checked = true;
                checkBoxPart6PageOrder.Checked = true;
                checkBoxPart7Layout.Checked = true;
            }
            else if (checkBoxPartAll.CheckState == CheckState.Unchecked)
            {
                checkBoxPart1Template.Checked = false;
                checkBoxPart2Parameter.Checked = false;
                checkBoxPart3Schedule.Checked = false;
                checkBoxPart5Xml.Checked = false;
                checkBoxPart6PageOrder.Checked = false;
                checkBoxPart7Layout.Checked = false;
            }
        }

        private void checkBoxPartCheckAll_CheckedChanged(object sender, EventArgs e)
        {
            // Same scheme for the six no-prompt boxes: Indeterminate, set by
            // checkBoPartCheckItem_CheckedChanged, changes nothing.
            if (checkBoxPartCheckAll.CheckState == CheckState.Checked)
            {
                checkBoxPart1CheckTemplate.Checked = true;
                checkBoxPart2CheckParameter.Checked = true;
                checkBoxPart3CheckSchedule.Checked = true;
                checkBoxPart5CheckXml.Checked = true;
                checkBoxPart6CheckPageOrder.Checked = true;
                checkBoxPart7CheckLayout.Checked = true;
            }
            else if (checkBoxPartCheckAll.CheckState == CheckState.Unchecked)
            {
                checkBoxPart1CheckTemplate.Checked = false;
                checkBoxPart2CheckParameter.Checked = false;
                checkBoxPart3CheckSchedule.Checked = false;
                checkBoxPart5CheckXml.Checked = false;
                checkBoxPart6CheckPageOrder.Checked = false;
                checkBoxPart7CheckLayout.Checked = false;
            }
        }


        /// <summary>
        /// 单选项修改联动
        /// </summary>
        private void checkBoPartItem_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the master box in step with the six replace boxes: all ticked gives Checked,
            // none gives Unchecked, and a mix gives Indeterminate.
            if (checkBoxPart1Template.Checked &&
                checkBoxPart2Parameter.Checked &&
                checkBoxPart3Schedule.Checked &&
                checkBoxPart5Xml.Checked &&
                checkBoxPart6PageOrder.Checked &&
                checkBoxPart7Layout.Checked)
            {
                checkBoxPartAll.CheckState = CheckState.Checked;
            }
            else if ((!checkBoxPart1Template.Checked) &&
                (!checkBoxPart2Parameter.Checked) &&
                (!checkBoxPart3Schedule.Checked) &&
                (!checkBoxPart5Xml.Checked) &&
                (!checkBoxPart6PageOrder.Checked) &&
                (!checkBoxPart7Layout.Checked))
            {
                checkBoxPartAll.CheckState = CheckState.Unchecked;
            }
            else
            {
                checkBoxPartAll.CheckState = CheckState.Indeterminate;
            }
        }

        private void checkBoPartCheckItem_CheckedChanged(object sender, EventArgs e)
        {
            // Same three-way rule for the no-prompt boxes and their master box.
            if (checkBoxPart1CheckTemplate.Checked &&
                         checkBoxPart2CheckParameter.Checked &&
                        checkBoxPart3CheckSchedule.Checked &&
                        checkBoxPart5CheckXml.Checked &&
                        checkBoxPart6CheckPageOrder.Checked &&
                        checkBoxPart7CheckLayout.Checked)
            {
                checkBoxPartCheckAll.CheckState = CheckState.Checked;
            }
            else if ((!checkBoxPart1CheckTemplate.Checked) &&
                (!checkBoxPart2CheckParameter.Checked) &&
                (!checkBoxPart3CheckSchedule.Checked) &&
                (!checkBoxPart5CheckXml.Checked) &&
                (!checkBoxPart6CheckPageOrder.Checked) &&
                (!checkBoxPart7CheckLayout.Checked))
            {
                checkBoxPartCheckAll.CheckState = CheckState.Unchecked;
            }
            else
            {
                checkBoxPartCheckAll.CheckState = CheckState.Indeterminate;
            }
        }

        /// <summary>
        /// 取消按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // While the worker runs, Cancel only requests a stop; the worker notices at its next
            // check, so a dialog or server call already under way finishes first.
            if (m_subThread != null && m_subThread.IsAlive)
            {
                System.Console.WriteLine("if (m_subThread != null && m_subThread.IsAlive == true)");
                m_stopFlag = true;
            }
            else
            {
                System.Console.WriteLine("this.DialogResult = DialogResult.Cancel;");
                // With no worker running, setting DialogResult closes a form that was shown
                // modally.
                this.DialogResult = DialogResult.Cancel;
            }
        }
        #endregion

        private delegate void CopyMessageHander(string userID, string message, int stup, int result);

        /// <summary>
        /// Signature matching CopyCallBack, used by WriteLogCallBack with BeginInvoke.
        /// </summary>
        private delegate void WriteLogMessageHander(string userID, string message);
    }
}
