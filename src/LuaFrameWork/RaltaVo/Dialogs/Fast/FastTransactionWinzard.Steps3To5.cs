/*
 * Implements steps 3 to 5 of the strategy wizard, plus a text filter on the portfolio grid. Step 3
 * gets the strategy's parameter XML through a shared cache keyed "portfolio#strategy#version". It
 * shows one grid row per parameter, checks edits to numeric values, and sends the edited set back
 * as XML in a G43 message. Step 4 reads, adds, edits and deletes the strategy's schedule rows in
 * RALMEDEXStrategyScheduleTable. Step 5 fetches the monitor layout XML with G37 then G19 and
 * renders it as a preview; it can replace that XML from a local file and upload it with G21. All
 * steps use m_portfolioID, m_strategyID and m_strategyVersion, and the step 3 and 4 init flags
 * make each of those loads run only once.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using DataAccess.Data;
using LuaFrameWork;
using LuaFrameWork.SCSMessage;
using System.IO;
using System.Xml.Schema;
using System.Text.RegularExpressions;
using System.Text;
using System.Xml.Serialization;
using SMLibrary;
using LuaFrameWork.Messages;
using LuaFrameWork.SMGui.Common;
using log4net.Appender;


namespace RaltaVo.Dialogs.Fast
{
    public partial class FastTransactionWinzard : LuaFrameWork.BaseParentForm, LuaFrameWork.Messages.ISCSEventListener
    {
        /// <summary>
        /// Rebuilds the grid's row filter on each keystroke: it removes any earlier name/code
        /// clause, then appends a new one for the current text. For example, with "Market = 'SH'"
        /// already set and text "Ab", the filter becomes "Market = 'SH' AND (IssueShortName like
        /// 'ab%' OR IssueCode like 'ab%')". Other clauses already in the filter are kept.
        /// </summary>
        private void textBoxPortfolioFilter_TextChanged(object sender, EventArgs e)
        {
            DataView dv = dataGridViewPortfolioItmes.DataSource as DataView;
            if (dv.RowFilter.Length > 0)
            {
                // The search clause always goes last, so everything from the "AND (IssueShortName"
                // marker to the end is that clause. Cutting there leaves the earlier clauses
                // intact.
                if (dv.RowFilter.IndexOf("AND (IssueShortName") != -1)
                {
                    dv.RowFilter = dv.RowFilter.Remove(dv.RowFilter.IndexOf("AND (IssueShortName"));
                }
                // This covers the case where the search clause was the only clause, so no leading
                // AND was added.
                if (dv.RowFilter.IndexOf("(IssueShortName") != -1)
                {
                    dv.RowFilter = dv.RowFilter.Remove(dv.RowFilter.IndexOf("(IssueShortName"));
                }
            }

            if (textBoxPortfolioFilter.Text.Trim() != "")
            {
                // Single quotes are doubled so the text can't end the filter's string literal. The
                // text is lower-cased and matched as a prefix. " AND " is added only when some
                // other clause is still in the filter.
                m_leftFilter = string.Format("{1}(IssueShortName like '{0}%' OR IssueCode like '{0}%')", textBoxPortfolioFilter.Text.Trim().ToLower().Replace("'", "''"), dv.RowFilter.Trim() == "" ? "" : " AND ");
            }
            else
                m_leftFilter = "";

            // m_leftFilter only carries the new clause into this append and is cleared right
            // after.
            dv.RowFilter += m_leftFilter;
            m_leftFilter = "";
        }

        /// <summary>
        /// Builds the whole parameter set as one XML string, one Parameter element per grid row in
        /// grid order. Cell text is XML-escaped before it is placed between the tags.
        /// Every cell must hold a value, because ToString is called on each Value.
        /// </summary>
        private void SaveStep3()
        {
            StringBuilder sb = new StringBuilder();
            // The header's encoding label is text inside the string; the string itself is passed
            // on in memory by SaveParameter.
            sb.Append("<?xml   version='1.0'   encoding='UTF-8'?>");
            sb.Append("<Parameters>");

            string ParameterName;
            string ParameterValue;
            string ParameterDefault;
            string ParameterTypeValue;
            string ParameterMin;
            string ParameterMax;
            string ParameterDescription;


            // Every row in dataGridViewParameter.Rows is written, so a row without values in these
            // columns would fail at the ToString calls.
            foreach (DataGridViewRow row in dataGridViewParameter.Rows)
            {
                ParameterName = row.Cells["ColumnParameterParameterName"].Value.ToString().Trim();
                ParameterValue = row.Cells["ColumnParameterValue"].Value.ToString().Trim();
                ParameterDefault = row.Cells["ColumnParameterDefaultValue"].Value.ToString().Trim();
                ParameterTypeValue = row.Cells["ColumnParameterFieldType"].Value.ToString().Trim();
                ParameterMin = row.Cells["ColumnParameterMinValue"].Value.ToString().Trim();
                ParameterMax = row.Cells["ColumnParameterMaxValue"].Value.ToString().Trim();
                ParameterDescription = row.Cells["ColumnParameterDescription"].Value.ToString().Trim();

                // SecurityElement.Escape replaces <, >, &, quote and apostrophe with entities, so
                // a value like "a<b" can't break the element structure.
                sb.Append(string.Format("<Parameter><FieldName>{0}</FieldName><FieldValue>{1}</FieldValue><DefaultValue>{2}</DefaultValue><FieldType>{3}</FieldType><MinValue>{4}</MinValue>" +
                    "<MaxValue>{5}</MaxValue><Comment>{6}</Comment></Parameter>", System.Security.SecurityElement.Escape(ParameterName), System.Security.SecurityElement.Escape(ParameterValue), System.Security.SecurityElement.Escape(ParameterDefault),
                    System.Security.SecurityElement.Escape(ParameterTypeValue), System.Security.SecurityElement.Escape(ParameterMin), System.Security.SecurityElement.Escape(ParameterMax), System.Security.SecurityElement.Escape(ParameterDescription)));
            }
            sb.Append("</Parameters>");

            // The string is kept in m_parameterXML because SaveParameter reads it from there for
            // both the G43 and the cached G41.
            m_parameterXML = sb.ToString();

            // Saving is sent at once; SaveStep3 has no separate confirm step.
            SaveParameter();
        }

        /// <summary>
        /// Sends the parameter XML to the server as G43 and waits for the reply. A null reply ends
        /// silently, and a reply other than "1" logs the mapped reject reason and ends. Only an
        /// accepted save updates the local cache.
        /// </summary>
        private void SaveParameter()
        {
            //发送给SS
            try
            {
                G43 msg = new G43();
                msg.MessageType = "G43";
                msg.PortfolioID = m_portfolioID;
                msg.CodeID = m_strategyID;
                msg.VersionID = m_strategyVersion;
                msg.Details = m_parameterXML;
                msg.UserID = CallBackClass.OwnerID;

                msg.SendMsg();
                msg = msg.GetResponse() as G43;

                if (msg == null)
                {
                    return;
                }

                if (msg.ResponseType != "1")
                {
                    // RejectReason is a code; getMappingString turns it into the text written to
                    // the log next to the code.
                    string strErrorDesc = CommonClass.getMappingString(msg.RejectReason);
                    string strLog = string.Format("错误编号：{0}，错误描述：{1}", msg.RejectReason, strErrorDesc);
                    log.Info(strLog);
                    return;
                }

                // The key uses the same "portfolio#strategy#version" format as InitStep3 and
                // GetParameters, so this entry is the one they look up.
                string strKey = string.Format("{0}#{1}#{2}", m_portfolioID, m_strategyID, m_strategyVersion);
                //重新拿参数
                G41 g41 = new G41();
                g41.MessageType = "G41";
                g41.PortfolioID = m_portfolioID;
                g41.CodeID = m_strategyID;
                g41.VersionID = m_strategyVersion;
                g41.Details = m_parameterXML;
                g41.UserID = CallBackClass.OwnerID;
                // The G41 is sent without waiting for its reply. The object put in the cache below
                // is this request, and its Details holds the XML just saved.
                g41.SendMsg();

                // The entry is added or overwritten, so later InitStep3 calls for the same key
                // find a non-null entry and read Details without waiting.
                if (!CallBackClass.SSParameters.ContainsKey(strKey))
                {
                    CallBackClass.SSParameters.Add(strKey, g41);
                }
                else
                {
                    CallBackClass.SSParameters[strKey] = g41;
                }
            }
            catch (Exception ex)
            {
                // Any exception from building, sending or caching is logged and shown to the user.
                // The method never throws.
                log.Error(ex);
                MessageBox.Show(ex.Message, CommonClass.RalmedexMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Runs once per wizard: m_step3Inited is set on every exit path, including timeout, so
        /// later calls do nothing and the grid keeps what it had.
        /// </summary>
        private void InitStep3()
        {
            if (m_step3Inited)
            {
                return;
            }

            string strPortfolioID = m_portfolioID;
            string strStrategyID = m_strategyID;
            string strVersionID = m_strategyVersion;

            string strKey = string.Format("{0}#{1}#{2}", strPortfolioID, strStrategyID, strVersionID);
            // A missing key and a null entry are treated alike: both start a request and a wait.
            if (!CallBackClass.SSParameters.ContainsKey(strKey) || CallBackClass.SSParameters[strKey] == null)
            {
                // GetParameters puts a null placeholder under strKey before sending G41, so the
                // indexer in the loop below finds the key.
                GetParameters(strPortfolioID, strStrategyID, strVersionID);
                DateTime dtStartGet = DateTime.Now;
                // Checks the cache every 100 ms on the calling thread until the entry under strKey
                // becomes non-null. It gives up after CommonData.GetOverTimeSecond() seconds.
                while (true)
                {
                    if (CallBackClass.SSParameters[strKey] != null)
                    {
                        break;
                    }
                    Thread.Sleep(100);
                    TimeSpan ts = DateTime.Now - dtStartGet;
                    if (ts.TotalSeconds >= CommonData.GetOverTimeSecond())
                    {
                        MessageBox.Show("取到策略参数信息超时，请重试！", CommonClass.RalmedexMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        m_step3Inited = true;
                        return;
                    }
                }
            }

            // The wait above runs for a missing key or a null entry, so an entry is normally
            // filled by this point.
            if (CallBackClass.SSParameters[strKey] == null)
            {
                m_parameterXML = "";
            }
            else
            {
                G41 ability = CallBackClass.SSParameters[strKey];
                m_parameterXML = ability.Details;
                // With ResponseType "2" the grid isn't filled, though m_parameterXML has already
                // taken Details.
                if (ability.ResponseType == "2")
                {
                    m_step3Inited = true;
                    return;
                }
            }

            if (m_parameterXML == "")
            {
                m_step3Inited = true;
                return;
            }

            // CheckXmlEncoding and ConvertToValidXmlStr adjust the string before LoadXml parses
            // it. m_parameterXML then takes the parsed document's InnerXml rather than the raw
            // reply.
            XmlDocument documon = new XmlDocument();
            string XmlStr = m_parameterXML;
            XmlStr = CallBackClass.CheckXmlEncoding(XmlStr);
            CallBackClass.ConvertToValidXmlStr(ref XmlStr);
            documon.LoadXml(XmlStr);
            m_parameterXML = documon.InnerXml;

            XmlNodeList nodes = documon.SelectNodes("Parameters/Parameter");

            // Rows are cleared first so the table holds only the parameters of this document.
            m_dtParameterData.Rows.Clear();
            // One row per Parameters/Parameter element, in document order. FieldName, FieldValue
            // and DefaultValue must be present, since InnerText is read from them directly;
            // Comment, MinValue, MaxValue and FieldType are optional and stay unset when absent.
            foreach (XmlNode node in nodes)
            {
                DataRow row = m_dtParameterData.NewRow();
                row["PortfolioID"] = m_portfolioID;
                row["ParameterName"] = node["FieldName"].InnerText;
                row["ParameterValue"] = node["FieldValue"].InnerText;
                row["DefalutValue"] = node["DefaultValue"].InnerText;
                if (node["Comment"] != null)
                    row["Description"] = node["Comment"].InnerText;
                if (node["MinValue"] != null)
                    row["MinValue"] = node["MinValue"].InnerText;
                if (node["MaxValue"] != null)
                    row["MaxValue"] = node["MaxValue"].InnerText;
                if (node["FieldType"] != null)
                    row["FieldType"] = node["FieldType"].InnerText;
                m_dtParameterData.Rows.Add(row);
            }
            dataGridViewParameter.DataSource = m_dtParameterData.DefaultView;
            m_step3Inited = true;
        }

        /// <summary>
        /// Registers a null placeholder for the key, under a lock on the shared dictionary, and
        /// sends a G41 request without waiting for a reply. An entry that already exists, filled or
        /// not, is left as it is.
        /// </summary>
        private void GetParameters(string portfolioID, string strategyID, string svnVersion)
        {
            string strKey = portfolioID + "#" + strategyID + "#" + svnVersion;
            lock (CallBackClass.SSParameters)
            {
                if (!CallBackClass.SSParameters.ContainsKey(strKey))
                {
                    CallBackClass.SSParameters.Add(strKey, null);
                }
            }
            G41 g41 = new G41();
            g41.MessageType = "G41";
            g41.PortfolioID = portfolioID;
            g41.CodeID = strategyID;
            g41.VersionID = svnVersion;
            g41.UserID = CallBackClass.OwnerID;
            g41.SendMsg();
        }

        /// <summary>
        /// Checks only column index 2 of rows whose FieldType cell is "double"; edits to other rows
        /// and columns pass unchecked. The format and the range are checked separately, so one bad
        /// entry can cancel the edit and show two messages.
        /// </summary>
        private void dataGridViewParameter_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (dataGridViewParameter.Rows[e.RowIndex].IsNewRow)
            {
                return;
            }
            // The FieldType cell must hold a value, because ToString is called on it.
            if (dataGridViewParameter.Rows[e.RowIndex].Cells["ColumnParameterFieldType"].Value.ToString().Trim() == "double")
            {
                if (e.ColumnIndex != 2)
                {
                    return;
                }
                if (!CheckFieldType(e.FormattedValue.ToString()))
                {
                    e.Cancel = true;
                    MessageBox.Show(string.Format("字段{0}请输入数字!", dataGridViewParameter.Rows[e.RowIndex].Cells["ColumnParameterParameterName"].Value.ToString()), CommonClass.RalmedexMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                // The minimum and maximum come from the same row's cells. CheckValueArea skips the
                // test when any of the three texts doesn't parse.
                if (!CheckValueArea(e.FormattedValue.ToString(), dataGridViewParameter.Rows[e.RowIndex].Cells["ColumnParameterMinValue"].Value.ToString().Trim(), dataGridViewParameter.Rows[e.RowIndex].Cells["ColumnParameterMaxValue"].Value.ToString().Trim()))
                {
                    e.Cancel = true;
                    MessageBox.Show(string.Format("字段{0}参数值超出范围!", dataGridViewParameter.Rows[e.RowIndex].Cells["ColumnParameterParameterName"].Value.ToString()), CommonClass.RalmedexMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// The pattern is an optional sign, digits, an optional point and digits, with every part
        /// optional. "-3.5" and ".5" match, "1e5" and "1,000" don't, and "", "-" and "." also
        /// match.
        /// </summary>
        private bool CheckFieldType(string value)
        {
            Regex ReEmail = new Regex(@"^[-+]?\d*\.?\d*$");
            if (!ReEmail.IsMatch(value))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The range is checked only when the value, the minimum and the maximum all parse as double;
        /// otherwise the value passes. For example, value "5" with range "1".."10" passes, "11"
        /// fails, and "2.5" passes.
        /// </summary>
        private bool CheckValueArea(string value, string minvalue, string maxvalue)
        {
            double tvalue = 0;
            double tminvaue = 0;
            double tmaxvalue = 0;

            // Text that CheckFieldType accepts but that isn't a number, such as "" or "-", fails
            // to parse here and so passes the range check.
            if (!double.TryParse(value, out tvalue))
            {
                return true;
            }

            if (!double.TryParse(minvalue, out tminvaue))
            {
                return true;
            }

            if (!double.TryParse(maxvalue, out tmaxvalue))
            {
                return true;
            }

            // Both bounds are inclusive: with range 1..10, the values 1 and 10 pass.
            if (tvalue < tminvaue || tvalue > tmaxvalue)
            {
                return false;
            }

            return true;

        }

        /// <summary>
        /// Copies each row's default into its value cell, overwriting any edits. Values written
        /// this way don't go through CellValidating.
        /// </summary>
        private void buttonDefaultParameter_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dataGridViewParameter.Rows)
            {
                row.Cells["ColumnParameterValue"].Value = row.Cells["ColumnParameterDefaultValue"].Value;
            }
        }

        #region  Step 4

        /// <summary>
        /// Only one schedule is allowed: the dialog opens only while the grid is empty.
        /// </summary>
        private void buttonAddSchedule_Click(object sender, EventArgs e)
        {
            if (dataGridViewSchedule.Rows.Count > 0)
            {
                MessageBox.Show("该数据已存在!", CommonClass.RalmedexMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            NewScheduleDialog dialog = new NewScheduleDialog(NewScheduleDialog.ScheduleActionType.StrategyUpdate);
            // The portfolio ID is passed to the dialog as the instance only when editing an
            // existing strategy; for a new one it is shown only through comboBoxPortfolioID.
            if (this.ActionType == StrategyManagerActionType.Edit)
            {
                dialog.InstancePortfolioID = m_portfolioID;
            }
            dialog.textBoxPortfolioCode.Text = m_StrategyInstanceName;
            dialog.comboBoxStrategyID.Text = m_strategyID;
            dialog.textBoxStrategyName.Text = m_strategyName;
            dialog.comboBoxVersion.Text = m_strategyVersion;
            dialog.comboBoxPortfolioID.Text = m_portfolioID;

            if (dialog.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }

            string strStartTime = dialog.dateTimePickerStartTime.Text;
            string strEndTime = dialog.dateTimePickerEndTime.Text;
            string strOperType = dialog.comboBoxOperationType.SelectedValue.ToString().TrimEnd();
            // The overnight checkbox is stored as "1" or "0", the same values CellFormatting turns
            // into its yes/no text.
            bool ret = InsertStrategyScheduleTable(strStartTime, strEndTime, strOperType, dialog.checkBoxStayOver.Checked ? "1" : "0");
            if (!ret)
            {
                MessageBox.Show("新增策略日程" + m_strategyID + "失败！", CommonClass.RalmedexMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // The local row is added only after the insert succeeded. It repeats the inserted
            // values so the grid shows the schedule without querying again.
            DataRow row = m_dtScheduleData.NewRow();
            row["PortfolioID"] = m_portfolioID;
            row["StrategyID"] = m_strategyID;
            row["SVNVersion"] = m_strategyVersion;
            row["StartSSTime"] = strStartTime;
            row["EndSSTime"] = strEndTime;
            row["OperationType"] = strOperType;
            row["SSOvernightFlag"] = dialog.checkBoxStayOver.Checked ? "1" : "0";
            m_dtScheduleData.Rows.Add(row);
            dataGridViewSchedule.DataSource = m_dtScheduleData.DefaultView;
        }

        /// <summary>
        /// The dialog gets the selected grid row, and the result is written into the first row of
        /// m_dtScheduleData. Only the local table changes here; no database call is made in this
        /// method.
        /// </summary>
        private void buttonEditSchedule_Click(object sender, EventArgs e)
        {
            if (dataGridViewSchedule.SelectedRows.Count == 0)
            {
                MessageBox.Show("请选择要编辑的日程!", CommonClass.RalmedexMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            NewScheduleDialog dialog = new NewScheduleDialog(NewScheduleDialog.ScheduleActionType.WinardEdit);
            dialog.UpgradeUserID = m_currentUserID;
            dialog.UpgradePortfolioName = m_portfolioName;
            dialog.UpgradeStrategyName = m_strategyName;
            dialog.SelectedDataGridRow = dataGridViewSchedule.SelectedRows[0];
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string strStartTime = dialog.dateTimePickerStartTime.Text;
                string strEndTime = dialog.dateTimePickerEndTime.Text;
                string strOperType = dialog.comboBoxOperationType.SelectedValue.ToString().TrimEnd();
                DataRow row = m_dtScheduleData.Rows[0];
                row["PortfolioID"] = m_portfolioID;
                row["StrategyID"] = m_strategyID;
                row["SVNVersion"] = m_strategyVersion;
                row["StartSSTime"] = strStartTime;
                row["EndSSTime"] = strEndTime;
                row["OperationType"] = strOperType;
                row["SSOvernightFlag"] = dialog.checkBoxStayOver.Checked ? "1" : "0";

            }
        }

        private void buttonDeleteSchedule_Click(object sender, EventArgs e)
        {
            if (dataGridViewSchedule.SelectedRows.Count == 0)
            {
                MessageBox.Show("请选择要删除的日程!", CommonClass.RalmedexMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // Deletes every schedule row for this portfolio, strategy and version. Each value is
            // passed through SqlEscape before it is put between quotes.
            string strDeleteCmd = string.Format("delete RALMEDEXStrategyScheduleTable where PortfolioID = '{0}' and StrategyID = '{1}' and SVNVersion = '{2}'", SqlEscape(m_portfolioID), SqlEscape(m_strategyID), SqlEscape(m_strategyVersion));
            bool success = RALMEDEXStrategyScheduleAccess.ModifyTableSyncDBLib(CallBackClass.ClientSession, strDeleteCmd, "3");

            if (!success)
            {
                MessageBox.Show("删除策略日程" + m_strategyID + "失败！", CommonClass.RalmedexMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            RALMEDEXStrategyScheduleTableAccess access = new RALMEDEXStrategyScheduleTableAccess();
            // The table is read again from the database after the delete and bound directly;
            // InitStep4 binds it the same way.
            string strQueryCmd = string.Format("select PortfolioID, StrategyID, SVNVersion, StartSSTime, EndSSTime, OperationType,SSOvernightFlag from RALMEDEXStrategyScheduleTable where PortfolioID = '{0}' and StrategyID = '{1}' and SVNVersion = '{2}'", SqlEscape(m_portfolioID), SqlEscape(m_strategyID), SqlEscape(m_strategyVersion));
            m_dtScheduleData = access.CommonQueryTableSyncDBData(CallBackClass.ClientSession, strQueryCmd);

            this.dataGridViewSchedule.DataSource = this.m_dtScheduleData;
        }

        /// <summary>
        /// The strategy-name and portfolio-name columns always show the wizard's own names,
        /// whatever the cell holds. The overnight column shows "是" for "1" and "否" for any other
        /// value.
        /// </summary>
        private void dataGridViewSchedule_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == dataGridViewSchedule.Columns["ColumnScheduleStrategyName"].Index)
            {
                e.Value = m_strategyName;
            }
            if (e.ColumnIndex == dataGridViewSchedule.Columns["ColumnSchedulePortfolioName"].Index)
            {
                e.Value = m_portfolioName;
            }
            if (e.ColumnIndex == dataGridViewSchedule.Columns["ColumnOverNight"].Index)
            {
                if (e.Value.ToString().Trim() == "1")
                {
                    e.Value = "是";
                    return;
                }
                e.Value = "否";
            }
        }

        /// <summary>
        /// Runs once. A new strategy has no saved schedule, so its grid starts empty; an existing
        /// one loads its rows from the database.
        /// </summary>
        private void InitStep4()
        {
            if (m_step4Inited)
            {
                return;
            }

            if (ActionType == StrategyManagerActionType.New)
            {
                m_step4Inited = true;
                return;
            }

            RALMEDEXStrategyScheduleTableAccess access = new RALMEDEXStrategyScheduleTableAccess();
            string strQueryCmd = string.Format("select PortfolioID, StrategyID, SVNVersion, StartSSTime, EndSSTime, OperationType,SSOvernightFlag from RALMEDEXStrategyScheduleTable where PortfolioID = '{0}' and StrategyID = '{1}' and SVNVersion = '{2}'", SqlEscape(m_portfolioID), SqlEscape(m_strategyID), SqlEscape(m_strategyVersion));
            m_dtScheduleData = access.CommonQueryTableSyncDBData(CallBackClass.ClientSession, strQueryCmd);
            // AcceptChanges marks the loaded rows as unchanged, so only later edits count as
            // changes in the table.
            m_dtScheduleData.AcceptChanges();
            dataGridViewSchedule.DataSource = m_dtScheduleData;
            m_step4Inited = true;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlEscape(string value)
        {
            // Doubling each quote keeps the value inside its SQL string literal: "a'b" becomes
            // "a''b". A null stays null, and string.Format then writes it as empty text.
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion

        #region Step 5

        /// <summary>
        /// 当前界面的xml格式代码
        /// </summary>
        public string CurrentXMLTXT
        {
            get { return currentXMLTXT; }
            set { currentXMLTXT = value; }
        }

        /// <summary>
        /// 从SQL数据库获取GUI界面属性
        /// </summary>
        private void DownLoadFile()
        {
            //获取低版本号的SM图片属性
            StrategyMonitorStyleTableAccess tableStrategyMonitorStyleTableAccess = new StrategyMonitorStyleTableAccess();
            // The query text comes from GetCurrentStyleByStrategyID and is run against the client
            // session, giving one row per style record.
            string sqlStyleByStrategyID = tableStrategyMonitorStyleTableAccess.GetCurrentStyleByStrategyID(m_strategyID);
            m_dtSMUI = tableStrategyMonitorStyleTableAccess.QueryCommonTableSyncDBLib(CallBackClass.ClientSession, sqlStyleByStrategyID, "_StrategyMonitorTable", null);
            // For each style row, GetSMImage builds a path for the image attachment and one for
            // the XML attachment.
            foreach (DataRow dr in m_dtSMUI.Rows)
            {
                //图片文件名
                GetSMImage(dr["ImageAttachID"].ToString().Trim(), dr["ImgFileName"].ToString().Trim());
                //XML文件名
                GetSMImage(dr["SMXMLAttachID"].ToString().Trim(), dr["XMLFileName"].ToString().Trim());
            }
        }
        /// <summary>
        /// 从SS请求老版本XML格式
        /// </summary>
        /// <param name="userID_old"></param>     
        /// <param name="portfolioID_old"></param>
        /// <param name="strategyID_old"></param>
        /// <param name="versionID_old"></param>
        private string DownloadOldSMXML(string userID_old, string portfolioID_old, string strategyID_old, string versionID_old)
        {
            //在这里根据策略的svn版本号做判断
            string ServerVersionID = LoadGUIPropertyVersion(userID_old, portfolioID_old, strategyID_old, versionID_old);

            G19 g19 = new G19();
            g19.MessageType = "G19";
            g19.PortfolioID = portfolioID_old;
            g19.CodeID = strategyID_old;
            g19.VersionID = versionID_old;
            g19.UserID = userID_old;
            g19.PropertyVersionID = ServerVersionID;
            g19.SendMsg();
            g19 = g19.GetResponse() as G19;

            // A null reply and a reply other than "1" both give an empty string, which
            // ShowFormByXmlStr treats as nothing to show.
            if (g19 == null)
            {
                return string.Empty;
            }


            if (g19.ResponseType != "1")
            {
                log.Debug("Send G35 faild! \r\n");
                return string.Empty;
            }
            else
            {
                return g19.Details;
            }
        }

        /// <summary>
        /// 请求G37监视界面属性版本号
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="portfolioID"></param>
        /// <param name="strategyID"></param>
        /// <param name="versionID"></param>
        /// <returns></returns>
        private string LoadGUIPropertyVersion(string userID, string portfolioID, string strategyID, string versionID)
        {
            //发送G37
            G37 g37 = new G37();
            g37.MessageType = "G37";
            g37.PortfolioID = portfolioID;
            g37.CodeID = strategyID;
            g37.VersionID = versionID;
            g37.UserID = userID;
            g37.SendMsg();
            // The reply's CurSVNVersion is trimmed before it is returned. An empty string stands
            // for no reply or a failed one.
            g37 = g37.GetResponse() as G37;

            if (g37 == null)
            {
                return string.Empty;
            }


            if (g37.ResponseType != "1")
            {

                log.Debug("Send_G37 faild! \r\n");
                return string.Empty;
            }
            else
            {
                return g37.CurSVNVersion.Trim();
            }
        }

        /// <summary>
        /// 初始化下载样式和XML
        /// </summary>
        private void InitStep5()
        {
            // Unlike steps 3 and 4, this has no init flag, so each call downloads the layout again
            // and redraws the preview.
            CurrentXMLTXT = DownloadOldSMXML(m_currentUserID, m_portfolioID, m_strategyID, m_strategyVersion);
            ShowFormByXmlStr();
        }

        /// <summary>
        /// 显示
        /// </summary>
        private void ShowFormByXmlStr()
        {
            // An empty XML string leaves the current preview unchanged.
            if (CurrentXMLTXT != string.Empty)
            {
                try
                {
                    //生成GUIPanel                   
                    //从内容中绘出GUIPanel
                    StrategyMonitorHandler.GetInstance().GetPreViewPanel(CurrentXMLTXT, ref wndPanel);
                }
                catch (Exception ex)
                {
                    // A failure to build the preview is recorded and ends the method before any
                    // controls are changed.
                    SMExceptionLog.RecordDTSClientExceptionLog(this.GetType().Name, ex);
                    return;
                }

                // Only the panel's direct children are visited. Buttons are disabled here; every
                // other control goes to SetControlEnableSubThread.
                foreach (Control ctrl in wndPanel.Controls)
                {
                    if (ctrl is Button)
                    {
                        ctrl.Enabled = false;
                    }
                    else
                    {
                        SetControlEnableSubThread(ctrl);
                    }
                }

            }
        }

        /// <summary>
        /// Builds the path by plain concatenation, so m_AttachmentDirectory must end with a
        /// separator. With "C:\Att\", strategy "S1", ID "42" and file "chart.png", the result is
        /// "C:\Att\S1\42.png", because GetExtension keeps the dot.
        /// </summary>
        private string GetSMImage(string imageAttachID, string imageFileName)
        {
            string attachName = System.IO.Path.GetExtension(imageFileName);
            string GUIsDictory = m_AttachmentDirectory + m_strategyID + "\\";
            string fullFileName = GUIsDictory + imageAttachID + attachName;
            return fullFileName;
        }

        /// <summary>
        /// 上传xml
        /// </summary>
        /// <param name="xmlStr"></param>
        /// <param name="userID"></param>
        private void UploadXml(string xmlStr, string userID)
        {
            G21 g21 = new G21();
            g21.MessageType = "G21";
            g21.PortfolioID = m_portfolioID;
            g21.CodeID = m_strategyID;
            g21.VersionID = m_strategyVersion;
            // Details carries the layout XML passed in as xmlStr; Description is the version's note.
            g21.Description = "xmlStr";
            g21.Details = xmlStr;
            g21.UserID = userID;
            g21.SendMsg();
            // A null reply or a failed one ends quietly; the result only reaches the debug log,
            // not the user.
            g21 = g21.GetResponse() as G21;

            if (g21 == null)
            {
                return;
            }


            if (g21.ResponseType != "1")
            {
                log.Debug("Strategy Mointory upload faild! \r\n");
                return;
            }
            else
            {
                // The logged ResponseVersion is the VersionID taken from the server's reply.
                log.Debug(String.Format("Strategy Mointory upload success! Name:{4} P:{0} S:{1} V:{2} U:{3} ResponseVersion:{5} \r\n",
                    m_portfolioID, m_strategyID, m_strategyVersion, CallBackClass.OwnerID, m_portfolioName, g21.VersionID));
            }
        }

        /// <summary>
        /// 发送G37 请求当前VersionID
        /// </summary>
        /// <returns>VersionID</returns>
        private string Send_G37()
        {
            G37 g37 = new G37();
            g37.MessageType = "G37";
            g37.PortfolioID = m_portfolioID;
            g37.CodeID = m_strategyID;
            g37.VersionID = m_strategyVersion;
            g37.UserID = CallBackClass.OwnerID;
            g37.SendMsg();
            g37 = g37.GetResponse() as G37;

            if (g37 == null)
            {
                return string.Empty;
            }


            if (g37.ResponseType != "1")
            {

                log.Debug("Send_G37 faild! \r\n");
                return string.Empty;
            }
            else
            {
                log.Debug(String.Format("Send G37 success! Name:{4} P:{0} S:{1} V:{2} U:{3} ResponseVersion:{5} \r\n",
                  m_portfolioID, m_strategyID, m_strategyVersion, CallBackClass.OwnerID, m_portfolioName, g37.CurSVNVersion));
                return g37.CurSVNVersion;
            }
        }

        /// <summary>
        /// 发送G35 GUI属性改变通知消息
        /// </summary>
        private void Send_G35(SMItem Item, string CurSVNVersion)
        {
            G35 g35 = new G35();
            g35.MessageType = "G35";
            g35.PortfolioID = m_portfolioID;
            g35.CodeID = m_strategyID;
            g35.VersionID = m_strategyVersion;
            g35.UserID = CallBackClass.OwnerID;
            g35.CurSVNVersion = CurSVNVersion;            
            g35.SendMsg();
            g35 = g35.GetResponse() as G35;

            if (g35 == null)
            {
                return;
            }

            if (g35.ResponseType != "1")
            {
                log.Debug("Send G35 faild! \r\n");
            }
            else
            {
                log.Debug(String.Format("Send G35 success! Name:{4} P:{0} S:{1} V:{2} U:{3} ResponseVersion:{5} \r\n", m_portfolioID, m_strategyID, m_strategyVersion, CallBackClass.OwnerID, m_portfolioName, g35.VersionID));
            }
        }

        /// <summary>
        /// 重置xml文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonResetSMXml_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = " XML files (*.XML)|*.XML";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                //读取文件格式
                string strXML = "";
                try
                {
                    using (StreamReader sr = new StreamReader(openFileDialog1.FileName, Encoding.UTF8))
                    {
                        strXML = sr.ReadToEnd();
                    }
                }
                catch (Exception ex)
                {
                    // If reading fails, strXML stays empty, so CurrentXMLTXT is cleared and
                    // ShowFormByXmlStr leaves the old preview in place.
                    SMExceptionLog.RecordDTSClientExceptionLog(this.GetType().Name, ex);
                }
                CurrentXMLTXT = strXML;
                ShowFormByXmlStr();
            }
        }

        /// <summary>
        /// Uploads whatever CurrentXMLTXT holds, whether it was downloaded in InitStep5 or loaded
        /// from a file, under m_currentUserID.
        /// </summary>
        private void buttonApply_Click(object sender, EventArgs e)
        {
            UploadXml(CurrentXMLTXT, m_currentUserID);
        }
        #endregion
    }

}
