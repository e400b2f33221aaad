/*
 * Finishes the wizard: it saves the edited strategy, portfolio and schedule rows to the database
 * and can also write an HTML summary of the wizard's steps. buttonFinish_Click drives the save in
 * a fixed order: progress step 2, SaveStep3, progress step 5, the optional XML upload,
 * SaveSetp2ToDB, then progress step 7. It then reports any instruments that were skipped and
 * closes the form with DialogResult.OK. The edit methods share the m_ fields with the rest of the
 * class and refresh them only after a successful write. EditDTSUserPortfolioStrategyTable must run
 * before EditStrategyScheduleTable, because it updates m_strategyVersion, which the schedule
 * update compares with m_strategyVersion_old. Grid cell validation and the SCS listener callbacks,
 * which are marshalled onto the UI thread, complete the class.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using LuaFrameWork.SMGui.Common;
using LuaFrameWork;
using LuaFrameWork.Messages;
using DataAccess.Data;
using DataAccess;
using RaltaVo.Dialogs;
using LuaFrameWork.SCSMessage;

using DataAccess.HtmlHelper;

namespace RaltaVo.Dialogs.Fast
{
    public partial class FastTransactionWinzard : BaseParentForm, ISCSEventListener
    {
        /// <summary>
        /// Used with Invoke so that RefreshProcess receives a step number and runs on the form's UI
        /// thread.
        /// </summary>
        private delegate void RefreshProcessHandler(int stepID);
        private delegate void SetMessageCallBackHandler(Label label, string message);

        /// <summary>
        /// SQL 字符串值转义
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubles every single quote so the value can sit inside a '...' SQL literal; for
            // example O'Neil becomes O''Neil. A null value is returned as null, and string.Format
            // then renders it as empty text.
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// 生成HTML文件
        /// </summary>
        private void GenerateHtmlFile()
        {
            //验证HTML文件存放路径是否为空，不为空则创建路径。
            if (!Directory.Exists(Application.StartupPath + "\\StrategyInstanceHtml"))
            {
                // The same folder holds both the template and the generated files, so it is
                // created before either path is used.
                Directory.CreateDirectory(Application.StartupPath + "\\StrategyInstanceHtml");
            }

            //生成HTML文件存放路径和实例生成器模板路径
            HtmlBean htmlBean = new HtmlBean();
            htmlBean.TemplatePath = Application.StartupPath + "\\StrategyInstanceHtml\\Template.htm";


            //生成HTML文件

            //Step1
            GetStep1(ref htmlBean);
            //Step2
            GetStep2(ref htmlBean);
            //Step3
            GetStep3(ref htmlBean);
            //Step4
            GetStep4(ref htmlBean);
            //Step5
            GetStep5(ref htmlBean);



            // The file name joins the portfolio, strategy and version with underscores, for
            // example P1_S2_10 gives P1_S2_10.htm, so each strategy version has its own output
            // file.
            string fullName = Application.StartupPath + "\\StrategyInstanceHtml\\" + m_portfolioID + "_" + m_strategyID + "_" + m_strategyVersion + ".htm";



            // Any existing file is deleted before generation. If the delete throws, the exception
            // is only logged and generation still goes ahead with the same path.
            if (File.Exists(fullName))
            {
                try
                {
                    File.Delete(fullName);
                }
                catch (Exception ex)
                {
                    SMExceptionLog.RecordDTSClientExceptionLog(this.GetType().Name, ex);
                }
            }
            // The generator takes the filled bean, reads TemplatePath and writes the result to
            // OutPath.
            HtmlGenerator htmlGenerator = HtmlGeneratorImpl.Instance();
            htmlBean.OutPath = fullName;
            htmlGenerator.Generate(htmlBean);
        }

        private void GetStep1(ref HtmlBean htmlBean)
        {
            // Reads the stored m_ fields, not the text boxes; after a successful
            // EditStrategyListTable these already hold the edited name and description.
            htmlBean.StrategyName = m_strategyName;
            htmlBean.StrategyCode = m_strategyID;
            htmlBean.StrategyVersionCode = m_strategyVersion;
            htmlBean.StrategyGeneral = m_StrategyDescription;
        }

        private void GetStep2(ref HtmlBean htmlBean)
        {
            List<string> issueName = new List<string>();
            foreach (DataGridViewRow row in dataGridViewResult.Rows)
            {
                // FormattedValue is the text shown in the cell, not the underlying Value that the
                // other steps read.
                issueName.Add(row.Cells["ColumnResultIssueName"].FormattedValue.ToString());
            }
            htmlBean.IssueName = issueName;
        }

        private void GetStep3(ref HtmlBean htmlBean)
        {
            List<ParamBean> paramBeans = new List<ParamBean>();
            foreach (DataGridViewRow row in dataGridViewParameter.Rows)
            {
                ParamBean paramBean = new ParamBean();
                // Each parameter row becomes one ParamBean, in grid order. All three cells must
                // hold a value, because ToString is called on each Value directly.
                paramBean.ParamName = row.Cells["ColumnParameterParameterName"].Value.ToString();
                paramBean.ParamValue = row.Cells["ColumnParameterValue"].Value.ToString();
                paramBean.DefaultValue = row.Cells["ColumnParameterDefaultValue"].Value.ToString();
                paramBeans.Add(paramBean);
            }

            htmlBean.ParamBeans = paramBeans;
        }

        private void GetStep4(ref HtmlBean htmlBean)
        {
            List<CalendarBean> calendarBeans = new List<CalendarBean>();
            foreach (DataGridViewRow row in dataGridViewSchedule.Rows)
            {
                CalendarBean calendarBean = new CalendarBean();
                // Each schedule row becomes one CalendarBean that holds the start and end times as
                // text.
                calendarBean.StartTime = row.Cells["ColumnScheduleStartTime"].Value.ToString();
                calendarBean.EndTime = row.Cells["ColumnScheduleEndTime"].Value.ToString();
                calendarBeans.Add(calendarBean);
            }
            htmlBean.CalendarBeans = calendarBeans;
        }

        /// <summary>
        /// 读取步骤5
        /// </summary>
        /// <param name="htmlBean"></param>
        private void GetStep5(ref HtmlBean htmlBean)
        {
            SMItem selectedItem = GetSelectedStyleItme();
            // If no style item is checked, ImagePath and StrategyMonitorDescription are left unset
            // on the bean.
            if (selectedItem != null)
            {
                List<string> pushContactIDs = new List<string>();
                htmlBean.ImagePath = selectedItem.ImagePath;
                htmlBean.StrategyMonitorDescription = selectedItem.Description;
            }
        }

        
        /// <summary>
        /// 获取选择风格项
        /// </summary>
        /// <returns></returns>
        private SMItem GetSelectedStyleItme()
        {
            // Scans panelStep5_2 in control order and returns the first checked SMItem. Controls
            // of any other type are skipped, and null is returned when no item is checked.
            foreach (Control control in this.panelStep5_2.Controls)
            {
                if (control is SMItem)
                {
                    if ((control as SMItem).isChecked)
                    {
                        return (control as SMItem);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 确定发送
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonFinish_Click(object sender, EventArgs e)
        {
            RefreshProcessHandler handler = new RefreshProcessHandler(RefreshProcess);

            // Invoke is synchronous, so the progress display shows step 2, then 5, then 7, each
            // before the matching save phase begins.
            this.Invoke(handler, new object[] { 2 });

            SaveStep3();

            this.Invoke(handler, new object[] { 5 });

            // The XML upload is skipped only when currentXMLTXT is an empty string.
            if (currentXMLTXT != "")
            {
                UploadXml(currentXMLTXT, m_currentUserID);
            }

            SaveSetp2ToDB();

            this.Invoke(handler, new object[] { 7 });

            // sbMarketCodeIsEmpty is filled by InsertPortfolioContentTable during SaveSetp2ToDB.
            // Any rows it lists were left out of the portfolio content, and the user is told which
            // ones.
            if (sbMarketCodeIsEmpty.Length > 0)
            {
                MessageBox.Show(string.Format("部分品种因缺少市场数据，而不能加入到交易方案品种列表中，品种如下：{0}"
                , sbMarketCodeIsEmpty.ToString()), CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            // Setting DialogResult tells the caller that the wizard completed. Close then raises
            // FormClosing, which removes the G04 listener.
            this.DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// 提交第二步SQL LIST到数据库
        /// </summary>
        /// <returns></returns>
        private void SaveSetp2ToDB()
        {
            // Only the Edit action writes anything; any other ActionType leaves the database
            // unchanged. The boolean results of the edit methods are not checked here, so a failed
            // step does not stop the steps after it.
            switch (ActionType)
            {
                case StrategyManagerActionType.Edit: //编辑

                    //DTSStrategyListTable
                    EditStrategyListTable();

                    //Delete And Insert
                    EditDTSUserPortfolioStrategyTable();

                    //DTSPortfolioTable
                    EditPortfolioTable();

                    //DTSManagerTable
                    EditPortfolioContentTable();

                    //DTSStrategyScheduleTable
                    EditStrategyScheduleTable();

                    break;
            }
        }


        /// <summary>
        /// 获取组合内容
        /// </summary>
        private void GetPortfolioPageData()
        {
            // Loads the page data filtered by the owner ID, converted to a string and
            // quote-escaped, into m_dtPortfolioPageData.
            m_dtPortfolioPageData = PortfolioPageAccess.QueryTableSyncDBData(CallBackClass.ClientSession
                                                                            , string.Format(" UserID = '{0}'"
                                                                            , SqlText(Convert.ToString(CallBackClass.OwnerID))));
        }


        /// <summary>
        /// //DTSStrategyListTable
        /// </summary>
        /// <returns></returns>
        private bool EditStrategyListTable()
        {
            string sql = "";
            string sqlType = DataTableOperationType.UPDATE + "";
            bool isSucc = false;

            // Issues an update only when the name, description or public type differs from the
            // stored values; if none changed it returns true with no database call.
            // comboBoxStrategyPublicType must have a selected value for this comparison.
            if (m_strategyName != textBoxStrategyName.Text || m_StrategyDescription != textBoxVersionDescription.Text
                || m_strategyPublicType != comboBoxStrategyPublicType.SelectedValue.ToString())
            {
                sql = string.Format("update DTSStrategyListTable set StrategyName = '{0}',Description= '{1}' ,PublicType = '{2}' where StrategyID = '{3}'"
                , SqlText(textBoxStrategyName.Text), SqlText(textBoxVersionDescription.Text), SqlText(Convert.ToString(comboBoxStrategyPublicType.SelectedValue)), SqlText(m_strategyID));

                isSucc = StrategyListTableAccess.ModifyTableSyncDBLib(CallBackClass.ClientSession, sql, sqlType);
                if (isSucc)
                {
                    // The stored values are replaced only after the update succeeds, so a failed
                    // update leaves them unchanged and the next comparison still sees the edit.
                    m_strategyName = textBoxStrategyName.Text;
                    m_StrategyDescription = textBoxVersionDescription.Text;
                    m_strategyPublicType = comboBoxStrategyPublicType.SelectedValue.ToString();
                }

                return isSucc;
            }

            return true;
        }

        private bool EditDTSUserPortfolioStrategyTable()
        {
            string sql = "";
            string sqlType = DataTableOperationType.UPDATE + "";
            bool isSucc = false;

            string svnVersion = "";
            // When no version is selected, the current m_strategyVersion is used instead.
            if (comboBoxStrategyVersions.SelectedValue != null)
            {
                svnVersion = comboBoxStrategyVersions.SelectedValue.ToString();
            }
            else
            {
                svnVersion = m_strategyVersion;
            }

            // The WHERE clause matches the old version, so the existing link row is moved to the
            // new version rather than a second row being added. When the versions are equal,
            // nothing is written and false is returned.
            if (svnVersion != m_strategyVersion_old)
            {
                sql = string.Format(@"UPDATE DTSUserPortfolioStrategyTable SET SVNVersion ='{0}' WHERE UserID='{1}' AND PortfolioID='{2}'
and StrategyID = '{3}' and SVNVersion = '{4}'"
                , SqlText(svnVersion), SqlText(m_currentUserID), SqlText(m_portfolioID), SqlText(m_strategyID), SqlText(m_strategyVersion_old));

                isSucc = DTSUserPortfolioStrategyTableAccess.ModifyTableSyncDBLib(CallBackClass.ClientSession, sql, sqlType);
                if (isSucc && comboBoxStrategyVersions.SelectedValue != null)
                {
                    // The new version is copied only when the combo had a selection; otherwise
                    // svnVersion already came from m_strategyVersion.
                    m_strategyVersion = comboBoxStrategyVersions.SelectedValue.ToString();
                }
            }
            return isSucc;
        }

        private bool EditPortfolioTable()
        {
            string sql = "";
            string sqlType = DataTableOperationType.UPDATE + "";
            bool isSucc = false;

            // The portfolio name text box is written to the PortfolioCode column. An unchanged
            // name returns false without a database call.
            if (m_portfolioName != textBoxPortfolioName.Text)
            {
                sql = string.Format("Update DTSPortfolioTable set PortfolioCode = '{0}' Where PortfolioID = '{1}'"
                , SqlText(textBoxPortfolioName.Text), SqlText(m_portfolioID));

                isSucc = PortfolioPageAccess.ModifyTableSyncDBLib(CallBackClass.ClientSession, sql, sqlType);
                if (isSucc)
                {
                    m_portfolioName = textBoxPortfolioName.Text;
                }
            }

            return isSucc;
        }

        /// <summary>
        /// 编辑交易方案列表
        /// </summary>
        /// <returns></returns>
        private bool EditPortfolioContentTable()
        {
            string sql = "";
            string sqlType = DataTableOperationType.INSERT + "";
            bool isSucc = false;

            // Deletes every content row for the portfolio and then reinserts them all from the
            // result grid, so the table ends up matching the grid.
            sql = string.Format("Delete PortfolioContentTable Where PortfolioID = '{0}'"
                    , SqlText(m_portfolioID));
            sqlType = DataTableOperationType.DELETE + "";


            isSucc = DelegateAccess.ModifyTableSyncDBLib(CallBackClass.ClientSession, sql, sqlType);

            //插入新的交易组合
            isSucc = InsertPortfolioContentTable();

            return isSucc;
        }

        private bool InsertPortfolioContentTable()
        {
            string sql = "";
            string sqlType = DataTableOperationType.INSERT + "";
            bool isSucc = false;
            DataAccess.Data.PortfolioContentTableAccess myDelegateAccess = new DataAccess.Data.PortfolioContentTableAccess();
            int iContentNo = 1;

            foreach (DataGridViewRow row in dataGridViewResult.Rows)
            {
                // A row with a blank market code is not inserted; its issue code is added to
                // sbMarketCodeIsEmpty and logged. Every cell read in this loop must be non-null
                // for ToString to work.
                if (row.Cells["ColumnResultMarketCode"].Value.ToString().Trim() == "")
                {
                    sbMarketCodeIsEmpty.AppendFormat("IssueCode:{0} ", row.Cells["ColumnResultIssueCode"].Value.ToString());
                    log.InfoFormat("品种{0}因缺少市场信息，所以不能加入交易方案列表!", row.Cells["ColumnResultIssueCode"].Value.ToString());
                }
                else
                {
                    // ContentNo is fetched from the database before each insert rather than
                    // counted locally, so the initial value of 1 is always replaced before it is
                    // used.
                    iContentNo = myDelegateAccess.GetContentNo(CallBackClass.ClientSession, m_portfolioID);
                    // Placeholder {7}, the ContentNo, fills the second column. ContentNo and
                    // Quantity are written unquoted as numbers, while Price is written as quoted
                    // text. Int32.Parse requires the quantity cell to hold an integer.
                    sql = string.Format("Insert into PortfolioContentTable(PortfolioID,ContentNo,IssueCode,MarketCode,Quantity,BuySell,Price,AccountCode) values ('{0}',{7},'{1}','{2}',{3},'{4}','{5}','{6}' )"
                    , SqlText(m_portfolioID), SqlText(row.Cells["ColumnResultIssueCode"].Value.ToString()), SqlText(row.Cells["ColumnResultMarketCode"].Value.ToString()), Int32.Parse(row.Cells["ColumnResultQuantity"].Value.ToString()), SqlText(row.Cells["ColumnResultBuySell"].Value.ToString()), SqlText(row.Cells["ColumnResultPrice"].Value.ToString()), SqlText(row.Cells["ColumnResultAccountCode"].Value.ToString()), iContentNo);
                    sqlType = DataTableOperationType.INSERT + "";

                    isSucc = DelegateAccess.ModifyTableSyncDBLib(CallBackClass.ClientSession, sql, sqlType);
                }
            }

            // Returns the result of the last insert only. It returns false if no row was inserted,
            // for example when the grid is empty or every market code is blank.
            return isSucc;

        }


        private bool EditStrategyScheduleTable()
        {
            // By this point EditDTSUserPortfolioStrategyTable may have set a new
            // m_strategyVersion. The schedule rows are then moved from the old version to the new
            // one, and true is returned when the version is unchanged.
            if (m_strategyVersion != m_strategyVersion_old)
            {
                bool isSucc = false;

                string sql = string.Format(@"update DTSStrategyScheduleTable set SVNVersion = '{0}' where PortfolioID = '{1}'
and StrategyID = '{2}' and SVNVersion = '{3}' "
                    , SqlText(m_strategyVersion), SqlText(m_portfolioID), SqlText(m_strategyID), SqlText(m_strategyVersion_old));

                DataAccess.Data.DTSStrategyScheduleTableAccess save = new DataAccess.Data.DTSStrategyScheduleTableAccess();

                isSucc = save.ModifyTableSyncDBLib(CallBackClass.ClientSession, sql, DataTableOperationType.UPDATE + "");

                return isSucc;
            }

            return true;
        }

        private bool InsertStrategyScheduleTable(string startSSTime, string endSSTime, string operationType, string overNightFlag)
        {
            // CreateTime and TimeStamp are both set by the database server through getdate(), not
            // by the client clock.
            string sql = string.Format(@"insert DTSStrategyScheduleTable(PortfolioID, StrategyID, SVNVersion, StartSSTime, EndSSTime, OperationType, CreateTime, TimeStamp,SSOvernightFlag)
values ('{0}', '{1}', '{2}', '{3}', '{4}', '{5}', getdate(), getdate(),'{6}')"
                , SqlText(m_portfolioID), SqlText(m_strategyID), SqlText(m_strategyVersion), SqlText(startSSTime), SqlText(endSSTime), SqlText(operationType), SqlText(overNightFlag));

            bool isSucc = m_StrategyScheduleAccess.ModifyTableSyncDBLib(CallBackClass.ClientSession, sql, DataTableOperationType.INSERT + "");

            return isSucc;
        }

        private bool DeleteStrategyScheduleTable()
        {
            // Removes the schedule rows for this portfolio and strategy under the current
            // m_strategyVersion only.
            string sql = string.Format(@"delete DTSStrategyScheduleTable where PortfolioID = '{0}' and StrategyID = '{1}'
and SVNVersion = '{2}'", SqlText(m_portfolioID), SqlText(m_strategyID), SqlText(m_strategyVersion));

            bool isSucc = DTSStrategyScheduleAccess.ModifyTableSyncDBLib(CallBackClass.ClientSession, sql, DataTableOperationType.DELETE + "");

            return isSucc;
        }


        private void dataGridViewResult_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // The grid's placeholder row for new entries is not validated.
            if (dataGridViewResult.Rows[e.RowIndex].IsNewRow)
            {
                return;
            }

            double doubleValue = 0;
            int int32Value = 0;

            // A price must parse as a double and be zero or more. For example, "abc" fails to
            // parse and "-3" parses but is rejected; in both cases e.Cancel keeps focus in the
            // cell, a message is shown and the cell is reset to 0.
            if (e.ColumnIndex == dataGridViewResult.Columns["ColumnResultPrice"].Index)
            {

                if (!double.TryParse(e.FormattedValue.ToString(), out doubleValue))
                {
                    e.Cancel = true;
                    MessageBox.Show("价格输入错误!", LuaFrameWork.CommonClass.DtsMsgTitle, MessageBoxButtons.OK,
                                              MessageBoxIcon.Asterisk);
                    dataGridViewResult.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = 0;
                    return;
                }
                if (doubleValue < 0)
                {
                    e.Cancel = true;
                    MessageBox.Show("价格不可为负数!", LuaFrameWork.CommonClass.DtsMsgTitle, MessageBoxButtons.OK,
                                              MessageBoxIcon.Asterisk);
                    dataGridViewResult.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = 0;
                    return;
                }
            }
            // A quantity must parse as an Int32 and be zero or more. For example, "2.5" fails
            // TryParse; this check lets the later Int32.Parse in InsertPortfolioContentTable
            // succeed for any cell edited here.
            if (e.ColumnIndex == dataGridViewResult.Columns["ColumnResultQuantity"].Index)
            {
                if (!Int32.TryParse(e.FormattedValue.ToString(), out int32Value))
                {
                    e.Cancel = true;
                    MessageBox.Show("数量输入错误!", LuaFrameWork.CommonClass.DtsMsgTitle, MessageBoxButtons.OK,
                                              MessageBoxIcon.Asterisk);
                    dataGridViewResult.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = 0;
                    return;
                }
                if (int32Value < 0)
                {
                    e.Cancel = true;
                    MessageBox.Show("数量不可为负数!", LuaFrameWork.CommonClass.DtsMsgTitle, MessageBoxButtons.OK,
                                              MessageBoxIcon.Asterisk);
                    dataGridViewResult.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = 0;
                    return;
                }
            }
        }

        private void dataGridViewSchedule_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicking a schedule cell runs the same handler as the edit button.
            buttonEditSchedule_Click(sender, e);
        }

        private void FastTransactionWinzard_FormClosing(object sender, FormClosingEventArgs e)
        {
            log.Info("form close");
            // Unregisters this form from the G04 listener list so that no further callbacks reach
            // a form that is closing.
            CallBackClass.RemoveSCSListener("G04", this);
        }

        public void OnSCSEventMessage(SCSBaseMessage callBackValue)
        {
            
        }

        #region IListener Members

        public void OnSCSEventMessage(string strategyID, string xmlDocstr)
        {
            
            // The callback may arrive on a non-UI thread, so BindG04Data is queued with
            // BeginInvoke and does not block the caller. It is skipped when the window handle does
            // not yet exist or the form has been disposed.
            if (this.IsHandleCreated && !this.IsDisposed)
                this.BeginInvoke(new CachedG04.OnSCSG04EventHander(BindG04Data), strategyID, xmlDocstr);
        }

        private void BindG04Data(string strategyID, string xmlDocstr)
        {
            // Messages for other strategies are ignored, and an empty XML string does not trigger
            // GetReleaseVersion.
            if (m_strategyID != strategyID)
            {
                return;
            }
            if (xmlDocstr != "")
            {
                GetReleaseVersion(strategyID, xmlDocstr);
            }
        }

        public void OnSCSEventMessage(string userID, string strategyID, string version, string content)
        {

        }

        #endregion
    }
}
