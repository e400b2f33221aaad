/*
 * Lets the user pick a strategy from a server list and open it. On load, a G13 request fills the
 * in-memory table m_StrategyDT with the records returned for the current user. Search filters that
 * table by ID or name and checks each row against a charge table and a permission table. Rows that
 * pass go into the list view, with the description in the item Tag and "owner_publictype" in
 * SubItems[0].Tag. OK or a double-click runs OpenOneStrategy, which sends G03 for the selected
 * row, records its fields and last version number, and closes with DialogResult.OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using LuaEditor;
using LuaFrameWork;
using LuaFrameWork.Messages;
using LuaFrameWork.SMGui.Common;
using DataAccess.Data;
using LuaFrameWork.SCSMessage;
using System.Collections.Generic;
using System.Xml;
using System.Reflection;

namespace LuaEditor.Dialogs
{
    public class OpenStrategyDialog : BaseDialog
    {

        /// <summary>
        /// Logger named after the dialog type; records load and close, and any exceptions from
        /// parsing or from the G13 request.
        /// </summary>
        protected readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private string m_StrategyID;
        private string m_StrategyName;
        private string m_StrategyVersionNumber; //策略树版本最后一个版本号
        public string m_ChargeDes = ""; //收费描述
        public int m_ChargeType; //分类
        public string m_PublicVersionID = "";
        private string m_StrategyContent; //策略树内容
        private string m_StrategyTreeVersion; //返回的策略树版本
        private string m_Category; //分类
        private string m_StrategeOwnerID = "";
        private string m_PublicType = "";//标识用户是否该策略的拥有着
        /// <summary>
        /// Local copy of the G13 result; Search filters this table instead of asking the server
        /// again. Its columns are added by CreateStrategyDT in the constructor, before Load writes
        /// rows to them by name.
        /// </summary>
        private DataTable m_StrategyDT = new DataTable("Strategy");

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxStrategyID;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Button buttonSearch;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxDescription;
        private System.Windows.Forms.ListView listViewStrategies;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;

        /// <summary>
        /// Callers read these properties after the dialog returns OK; OpenOneStrategy fills the ID,
        /// name, category, owner ID, public type and version number just before setting
        /// DialogResult.
        /// </summary>
        public string StrategyID
        {
            get { return m_StrategyID; }
            set { m_StrategyID = value; }
        }

        public string StrategyName
        {
            get { return m_StrategyName; }
            set { m_StrategyName = value; }
        }

        public string StrategyVersionNumber
        {
            get { return m_StrategyVersionNumber; }
            set { m_StrategyVersionNumber = value; }
        }

        public int ChargeType
        {
            get { return m_ChargeType; }
            set { m_ChargeType = value; }
        }

        public String ChargeDes
        {
            get { return m_ChargeDes; }
            set { m_ChargeDes = value; }
        }
        /// <summary>
        /// 打开策略的预览版ID
        /// </summary>
        public String PublicVersionID
        {
            get { return m_PublicVersionID; }
            set { m_PublicVersionID = value; }
        }

        public string StrategyContent
        {
            get { return m_StrategyContent; }
            set { m_StrategyContent = value; }
        }

        public string StrategyTreeVersion
        {
            get { return m_StrategyTreeVersion; }
            set { m_StrategyTreeVersion = value; }
        }

        public string Category
        {
            get { return m_Category; }
            set { m_Category = value; }
        }

        public string StrategeOwnerID
        {
            get { return m_StrategeOwnerID; }
            set { m_StrategeOwnerID = value; }
        }

        public string PublicType
        {
            get { return m_PublicType; }
            set { m_PublicType = value; }
        }
        public OpenStrategyDialog()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Must run before the Load event, because Load sets row values by column name, and a
            // column that does not exist makes the DataRow indexer throw.
            CreateStrategyDT();
        }

        /// <summary>
        /// Columns added by name only, so each has the default string type. USERID_PUBLICTYPE holds
        /// the owner ID and public type joined by an underscore, and Search copies it into the list
        /// item's first subitem Tag.
        /// </summary>
        private void CreateStrategyDT()
        {
            m_StrategyDT.Columns.Add("STRATEGY_ID");
            m_StrategyDT.Columns.Add("STRATEGY_NAME");
            m_StrategyDT.Columns.Add("VERSION");
            m_StrategyDT.Columns.Add("RELEASE_NO");
            m_StrategyDT.Columns.Add("RELEASE_NOTE");
            m_StrategyDT.Columns.Add("DESCRIPTION");
            m_StrategyDT.Columns.Add("CATEGORY");
            m_StrategyDT.Columns.Add("USERID_PUBLICTYPE");
            m_StrategyDT.Columns.Add("USERID");
        }

        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            // buttonCancel also has DialogResult.Cancel and is the form's CancelButton, so Escape
            // takes the same path.
            this.Close();
        }

        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            OpenOneStrategy();
        }

        /// <summary>
        /// Reads the single selected row, since MultiSelect is off, asks the server for its version
        /// tree, and closes the dialog with OK when the server accepts. A null response shows
        /// nothing and leaves the dialog open.
        /// </summary>
        private void OpenOneStrategy()
        {
            if (listViewStrategies.SelectedItems.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show(LuaEditor.Language.Strings.NoStrategySelected, LuaFrameWork.CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Checked before any request, so a disconnected client never sends G03.
            if (CallBackClass.IsConnectState == false)
            {
                MessageBox.Show("服务器已断开连接。", LuaFrameWork.CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Column positions match how Search builds each item: Text is the ID, SubItems[1] the
            // name, SubItems[2] the category.
            m_StrategyID = listViewStrategies.SelectedItems[0].Text;
            m_StrategyName = listViewStrategies.SelectedItems[0].SubItems[1].Text;
            m_Category = listViewStrategies.SelectedItems[0].SubItems[2].Text;
            // The Tag holds "owner_publictype", for example "u01_2", which gives owner "u01" and
            // type "2". When the split does not yield exactly two parts, both fields keep their
            // earlier values, which start as empty strings.
            if (listViewStrategies.SelectedItems[0].SubItems[0].Tag != null)
            {
                string[] idAndType = listViewStrategies.SelectedItems[0].SubItems[0].Tag.ToString().Split('_');
                if (idAndType.Length == 2)
                {
                    m_StrategeOwnerID = idAndType[0];
                    m_PublicType = idAndType[1];
                }
            }
            // G03 is sent with CodeType "2" and the strategy owner's user ID. GetResponse is read
            // after SendMsg and cast back to G03, so an empty or different reply becomes null.
            G03 gl03 = new G03();
            gl03.CodeID = m_StrategyID;
            gl03.CodeType = "2";
            gl03.ReserveString = "";
            gl03.MessageType = "G03";
            gl03.UserID = m_StrategeOwnerID;
            gl03.SendMsg();
            gl03 = gl03.GetResponse() as G03;

            if (gl03 == null)
            {
                return;
            }
            // "1" is the only response type treated as success; any other value shows the mapped
            // RejectReason and keeps the dialog open.
            if (gl03.ResponseType == "1")
            {
                try
                {
                    // Details carries the version tree as XML. ConvertToValidXmlStr rewrites the
                    // string in place before LoadXml parses it.
                    m_StrategyTreeVersion = gl03.Details;
                    XmlDocument xmldoc = new XmlDocument();
                    CallBackClass.ConvertToValidXmlStr(ref m_StrategyTreeVersion);
                    xmldoc.LoadXml(m_StrategyTreeVersion);
                    XmlNodeList xmlNodeList = SubversionXML.GetXmlNodeList(xmldoc);
                    // Rows are sorted by ITEM_TEXT ascending, so the last row's ITEM_TAG is taken
                    // as the newest version. For example, for texts "1", "2", "3", the tag of "3"
                    // is used.
                    DataRow[] DataRowsTr = LuaFrameWork.CommonClass.parseXMLNodeList(xmlNodeList).Select("", "ITEM_TEXT");
                    if (DataRowsTr.Length > 0)
                    {
                        m_StrategyVersionNumber = DataRowsTr[DataRowsTr.Length - 1]["ITEM_TAG"].ToString().Trim();
                    }
                }
                catch (System.Exception ex)
                {
                    // A parse failure is only logged. The dialog still returns OK below, with
                    // StrategyVersionNumber left at its previous value.
                    log.Error(ex);
                }
                // Setting DialogResult on a modal form closes it, and the caller then reads the
                // properties.
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show(LuaFrameWork.CommonClass.getMappingString(gl03.RejectReason), LuaFrameWork.CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// 获得某策略的最后一个版本
        /// </summary>
        private void GetLastVersion()
        {
            try
            {
                XmlDocument xmldoc = new XmlDocument();
                CallBackClass.ConvertToValidXmlStr(ref m_StrategyTreeVersion);
                xmldoc.LoadXml(m_StrategyTreeVersion);
                XmlNodeList xmlNodeList = SubversionXML.GetXmlNodeList(xmldoc);
                DataRow[] DataRowsTr = LuaFrameWork.CommonClass.parseXMLNodeList(xmlNodeList).Select("", "ITEM_TEXT");
                m_StrategyVersionNumber = DataRowsTr[DataRowsTr.Length - 1]["ITEM_TAG"].ToString().Trim();
                if (DataRowsTr.Length <= 0)
                {
                    return;
                }
                G05 gl05 = new G05();
                gl05.CodeID = listViewStrategies.SelectedItems[0].Text;
                gl05.CodeType = "2";
                gl05.MessageType = "G05";
                gl05.UserID = m_StrategeOwnerID;
                gl05.VersionID = DataRowsTr[DataRowsTr.Length - 1]["ITEM_TAG"].ToString().Trim();
                gl05.SendMsg();
                gl05 = gl05.GetResponse() as G05;

                if (gl05 == null)
                {
                    return;
                }
                if (gl05.ResponseType != "1")
                {
                    MessageBox.Show(LuaFrameWork.CommonClass.getMappingString(gl05.RejectReason), LuaFrameWork.CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    m_StrategyContent = gl05.Details;
                    this.DialogResult = DialogResult.OK;
                }
            }
            catch (System.Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Fills m_StrategyDT from the server but does not fill the list view; items appear only
        /// after Search runs.
        /// </summary>
        private void OpenStrategyDialog_Load(object sender, System.EventArgs e)
        {
            log.Info("form load");
            if (CallBackClass.IsConnectState == false)
            {
                MessageBox.Show("服务器已断开连接。", LuaFrameWork.CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // A disconnected client closes the dialog at once, without sending G13.
                this.Close();
                return;
            }

            try
            {
                G13 gl13 = new G13();
                gl13.MessageType = "G13";
                gl13.UserID = CommonClass.CommonSettings.UserID;
                gl13.SendMsg();
                gl13 = gl13.GetResponse() as G13;
                if (gl13 == null)
                {
                    // A null reply returns without a message, leaving the table and the list
                    // empty.
                    return;
                }
                if (gl13.ResponseType != "1")
                {
                    MessageBox.Show(LuaFrameWork.CommonClass.getMappingString(gl13.RejectReason), LuaFrameWork.CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.Close();
                }
                else
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    string strResult = gl13.Details;
                    // CheckXmlEncoding returns a new string, which is then fixed in place before
                    // parsing; both steps run before LoadXml, which would otherwise reject the raw
                    // text.
                    strResult = CallBackClass.CheckXmlEncoding(strResult);
                    CallBackClass.ConvertToValidXmlStr(ref strResult);
                    xmlDoc.LoadXml(strResult);
                    XmlNodeList xnlStratege = xmlDoc.SelectNodes("DTS_STRATEGY/STRATEGY_RECORD");
                    String publicType = "";
                    foreach (XmlNode xn in xnlStratege)
                    {
                        DataRow dr;
                        dr = m_StrategyDT.NewRow();
                        // SelectSingleNode returns null for a missing child element, so a record
                        // without ID, NAME, DESCRIPTION, CATEGORY, USERID or PUBLIC_TYPE throws
                        // here. The catch below then stops the loop, and rows added so far stay in
                        // the table.
                        dr["STRATEGY_ID"] = xn.SelectSingleNode("ID").InnerText.Trim();
                        dr["STRATEGY_NAME"] = xn.SelectSingleNode("NAME").InnerText.Trim();
                        dr["DESCRIPTION"] = xn.SelectSingleNode("DESCRIPTION").InnerText.Trim();
                        dr["CATEGORY"] = xn.SelectSingleNode("CATEGORY").InnerText.Trim();
                        dr["USERID"] = xn.SelectSingleNode("USERID").InnerText.Trim();
                        // An empty PUBLIC_TYPE is stored as "0", so the combined value always has
                        // text after the underscore.
                        if (xn.SelectSingleNode("PUBLIC_TYPE").InnerText.Trim() == "")
                        {
                            publicType = "0";
                        }
                        else
                        {
                            publicType = xn.SelectSingleNode("PUBLIC_TYPE").InnerText.Trim();
                        }
                        // Builds the key OpenOneStrategy splits later; for example, USERID "u01"
                        // with an empty type gives "u01_0".
                        dr["USERID_PUBLICTYPE"] = xn.SelectSingleNode("USERID").InnerText.Trim()
                                + "_" + publicType;
                        m_StrategyDT.Rows.Add(dr);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Any failure is logged and shown, and the dialog stays open with whatever rows
                // were loaded.
                log.Error(ex);
                MessageBox.Show(LuaEditor.Language.Strings.CppDllError + ":" + ex.Message, LuaFrameWork.CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void listViewStrategies_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (listViewStrategies.SelectedItems.Count > 0)
            {
                // The item Tag holds the DESCRIPTION value set by Search.
                textBoxDescription.Text = listViewStrategies.SelectedItems[0].Tag.ToString();
            }
        }

        private void buttonSearch_Click(object sender, System.EventArgs e)
        {
            try
            {
                Search();
            }
            catch (Exception ex)
            {
                // Exceptions from Search go to the client exception log and are not shown to the
                // user.
                SMExceptionLog.RecordDTSClientExceptionLog(this.GetType().Name, ex);
            }
        }

        /// <summary>
        /// Loads the charge table and the permission table again on each call, then rebuilds the
        /// list from m_StrategyDT with one of three filters: no criteria, exact ID, or name
        /// substring.
        /// </summary>
        private void Search()
        {
            DTSStrategyListTableAccess dsla = new DTSStrategyListTableAccess();
            DataTable priceTable = dsla.QueryTableSyncDBData(LuaFrameWork.CallBackClass.ClientSession, " SELECT ChargeDescription, PublicVersionID,IsCharge,StrategyID FROM DTSStrategyListTable ");

            DTSPublicStrategePermissibleTableAccess dspsa = new DTSPublicStrategePermissibleTableAccess();
            DataTable permissibleTable = dspsa.QueryTableSyncDBData(LuaFrameWork.CallBackClass.ClientSession, "select OwnerID,StrategyID,Status,PermitDealerID from DTSStrategyPermissibleTable  ");

            listViewStrategies.Items.Clear();
            // With both boxes empty, every stored strategy that isToDisplay allows is listed, and
            // the method returns before the "not found" message.
            if (textBoxStrategyID.Text == String.Empty && textBoxName.Text == String.Empty)
            {
                foreach (DataRow dr in m_StrategyDT.Rows)
                {
                    // Matching charge rows and this user's permission rows for the strategy;
                    // isToDisplay uses only the first row of each.
                    DataRow[] listDataRows = priceTable.Select("StrategyID='" + dr["STRATEGY_ID"].ToString() + "'");
                    String filterStr = "PermitDealerID = '" + CommonClass.CommonSettings.UserID + "' AND StrategyID = '" + dr["STRATEGY_ID"].ToString() + "'";
                    DataRow[] permissibleDataRows = permissibleTable.Select(filterStr);

                    if (isToDisplay(dr, listDataRows, permissibleDataRows))
                    {
                        ListViewItem viewItem = new ListViewItem();

                        viewItem.Text = dr["STRATEGY_ID"].ToString();
                        viewItem.SubItems.Add(dr["STRATEGY_NAME"].ToString());
                        viewItem.Tag = dr["DESCRIPTION"];
                        viewItem.SubItems.Add(dr["CATEGORY"].ToString());
                        viewItem.SubItems[0].Tag = dr["USERID_PUBLICTYPE"];
                        listViewStrategies.Items.Add(viewItem);
                    }
                }
                // The tables are released on this early return only; the filtered paths below do
                // not reach these calls.
                priceTable.Dispose();
                priceTable = null;
                permissibleTable.Dispose();
                permissibleTable = null;
                return;
            }

            listViewStrategies.Items.Clear();
            // When both boxes have text, the ID wins and the name is ignored. The ID must match
            // exactly, with single quotes doubled for the filter expression.
            if (textBoxStrategyID.Text != String.Empty)
            {
                DataRow[] listDataRows = m_StrategyDT.Select("STRATEGY_ID ='" + textBoxStrategyID.Text.Replace("'", "''") + "'");
                if (listDataRows.Length > 0)
                {
                    // Only the first stored row with this ID is checked and listed.
                    DataRow[] dr = priceTable.Select("StrategyID='" + listDataRows[0]["STRATEGY_ID"].ToString() + "'");
                    String filterStr = "PermitDealerID = '" + CommonClass.CommonSettings.UserID + "' AND StrategyID = '" + listDataRows[0]["STRATEGY_ID"].ToString() + "'";
                    DataRow[] permissibleDataRows = permissibleTable.Select(filterStr);

                    if (isToDisplay(listDataRows[0], dr, permissibleDataRows))
                    {
                        ListViewItem viewItem = new ListViewItem();

                        viewItem.Text = listDataRows[0]["STRATEGY_ID"].ToString();
                        viewItem.SubItems.Add(listDataRows[0]["STRATEGY_NAME"].ToString());
                        viewItem.Tag = listDataRows[0]["DESCRIPTION"];
                        viewItem.SubItems.Add(listDataRows[0]["CATEGORY"].ToString());
                        viewItem.SubItems[0].Tag = listDataRows[0]["USERID_PUBLICTYPE"];
                        listViewStrategies.Items.Add(viewItem);
                    }
                }
            }
            else
            {
                // The name matches as a substring. For example, typing "a%b" becomes "a[%]b", so
                // the percent sign is matched literally.
                DataRow[] listDataRows = m_StrategyDT.Select("STRATEGY_NAME like'%" + EscapeLikeValue(textBoxName.Text) + "%'");
                if (listDataRows.Length > 0)
                {
                    foreach (DataRow dataRow in listDataRows)
                    {
                        DataRow[] dr = priceTable.Select("StrategyID='" + dataRow["STRATEGY_ID"].ToString() + "'");
                        String filterStr = "PermitDealerID = '" + CommonClass.CommonSettings.UserID + "' AND StrategyID = '" + dataRow["STRATEGY_ID"].ToString() + "'";
                        DataRow[] permissibleDataRows = permissibleTable.Select(filterStr);

                        if (isToDisplay(dataRow, dr, permissibleDataRows))
                        {
                            ListViewItem viewItem = new ListViewItem();

                            viewItem.Text = dataRow["STRATEGY_ID"].ToString();
                            viewItem.SubItems.Add(dataRow["STRATEGY_NAME"].ToString());
                            viewItem.Tag = dataRow["DESCRIPTION"];
                            viewItem.SubItems.Add(dataRow["CATEGORY"].ToString());
                            viewItem.SubItems[0].Tag = dataRow["USERID_PUBLICTYPE"];

                            listViewStrategies.Items.Add(viewItem);
                        }
                    }
                }
            }
            // The message shows whenever no item passes the filters, including when matching rows
            // exist but isToDisplay rejects them all.
            if (listViewStrategies.Items.Count <= 0)
                MessageBox.Show("没有找到该策略!", LuaFrameWork.CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// 转义LIKE过滤条件中的特殊字符
        /// </summary>
        private static string EscapeLikeValue(string value)
        {
            // Escapes text for a DataTable LIKE expression. The wildcards * and %, and the
            // brackets themselves, are wrapped in brackets, and single quotes are doubled. For
            // example, "it's [x]*" becomes "it''s [[]x[]][*]".
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (char c in value)
            {
                if (c == '*' || c == '%' || c == '[' || c == ']')
                    sb.Append('[').Append(c).Append(']');
                else if (c == '\'')
                    sb.Append("''");
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 是否可现实策略：当策略是自己的直接显示。
        /// 如果不是自己的策略，则保证策略是公共的，且收费状态为允许，且用户的权限为开启可使用状态
        /// </summary>
        /// <param name="dr">策略列表中一行</param>
        /// <param name="listDataRows">收费策略列表</param>
        /// <param name="permissibleDataRows">策略权限表</param>
        private bool isToDisplay(DataRow dr, DataRow[] listDataRows, DataRow[] permissibleDataRows)
        {
            // The flag only ever turns true, so a strategy owned by the current user is shown no
            // matter what the charge and permission rows say.
            bool isDis = false;
            //如果是自己编写的策略，则显示
            if (dr["USERID"].ToString().Equals(CommonClass.CommonSettings.UserID))
                isDis = true;

            // Another user's strategy with no charge row or no permission row is hidden.
            if (listDataRows == null || listDataRows.Length <= 0)
                return isDis;

            if (permissibleDataRows == null || permissibleDataRows.Length <= 0)
                return isDis;
            //收费状态：为2即收费开放，为3则只供购买使用
            String isChargeStr = convertString(listDataRows[0]["IsCharge"], true);
            //权限状态：为2即权限开启，为3则策略作者的此项功能被屏蔽
            String permissibleStatus = convertString(permissibleDataRows[0]["Status"], true);
            // Both values must equal "2". A DBNull value becomes "0" and hides the row; for
            // example, IsCharge "3" with Status "2" is hidden.
            if ("2".Equals(isChargeStr) && "2".Equals(permissibleStatus))
                isDis = true;
            return isDis;
        }

        /// <summary>
        /// 转换数据库中的空数据为定义的字符串
        /// </summary>
        private String convertString(object value, bool isNum)
        {
            // A DBNull value becomes "0" for numeric use and "" otherwise, so callers can compare
            // strings without a null check. Other values are converted and trimmed.
            if (value is System.DBNull)
            {
                if (isNum)
                    return "0";
                return "";
            }
            return Convert.ToString(value).Trim();
        }

        private void listViewStrategies_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                // Same path as the OK button, but here exceptions go to the client exception log
                // instead of reaching the form.
                OpenOneStrategy();
            }
            catch (Exception ex)
            {
                SMExceptionLog.RecordDTSClientExceptionLog(this.GetType().Name, ex);
            }
        }

        private void OpenStrategyDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            log.Info("form close");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AcceptButton is the Search button, so Enter runs a search instead of opening a strategy.
        /// MultiSelect is false, so SelectedItems[0] is the only selection. HideSelection is false,
        /// so the selected row stays visible while focus is elsewhere.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxStrategyID = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.buttonSearch = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textBoxDescription = new System.Windows.Forms.TextBox();
            this.listViewStrategies = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(154, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "策略 ID";
            //
            // textBoxStrategyID
            //
            this.textBoxStrategyID.Location = new System.Drawing.Point(207, 17);
            this.textBoxStrategyID.Name = "textBoxStrategyID";
            this.textBoxStrategyID.Size = new System.Drawing.Size(239, 21);
            this.textBoxStrategyID.TabIndex = 1;
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(148, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "策略名称";
            //
            // textBoxName
            //
            this.textBoxName.Location = new System.Drawing.Point(207, 47);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(239, 21);
            this.textBoxName.TabIndex = 3;
            //
            // buttonSearch
            //
            this.buttonSearch.Location = new System.Drawing.Point(207, 74);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new System.Drawing.Size(75, 22);
            this.buttonSearch.TabIndex = 4;
            this.buttonSearch.Text = "搜索";
            this.buttonSearch.UseVisualStyleBackColor = true;
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            //
            // groupBox1
            //
            this.groupBox1.Controls.Add(this.textBoxDescription);
            this.groupBox1.Controls.Add(this.listViewStrategies);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Location = new System.Drawing.Point(12, 98);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(586, 220);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "策略搜索结果";
            //
            // textBoxDescription
            //
            this.textBoxDescription.AcceptsReturn = true;
            this.textBoxDescription.Location = new System.Drawing.Point(298, 33);
            this.textBoxDescription.Multiline = true;
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.Size = new System.Drawing.Size(274, 172);
            this.textBoxDescription.TabIndex = 3;
            //
            // listViewStrategies
            //
            this.listViewStrategies.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.listViewStrategies.FullRowSelect = true;
            this.listViewStrategies.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewStrategies.HideSelection = false;
            this.listViewStrategies.Location = new System.Drawing.Point(15, 33);
            this.listViewStrategies.MultiSelect = false;
            this.listViewStrategies.Name = "listViewStrategies";
            this.listViewStrategies.Size = new System.Drawing.Size(277, 172);
            this.listViewStrategies.TabIndex = 2;
            this.listViewStrategies.UseCompatibleStateImageBehavior = false;
            this.listViewStrategies.View = System.Windows.Forms.View.Details;
            this.listViewStrategies.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewStrategies_MouseDoubleClick);
            this.listViewStrategies.SelectedIndexChanged += new System.EventHandler(this.listViewStrategies_SelectedIndexChanged);
            //
            // columnHeader1
            //
            this.columnHeader1.Text = "ID";
            this.columnHeader1.Width = 121;
            //
            // columnHeader2
            //
            this.columnHeader2.Text = "策略名称";
            this.columnHeader2.Width = 89;
            //
            // columnHeader3
            //
            this.columnHeader3.Text = "分类";
            //
            // label4
            //
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(296, 18);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 1;
            this.label4.Text = "策略描述";
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 18);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "策略列表";
            //
            // buttonOK
            //
            this.buttonOK.Location = new System.Drawing.Point(428, 339);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 22);
            this.buttonOK.TabIndex = 6;
            this.buttonOK.Text = "确定";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            //
            // buttonCancel
            //
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(524, 339);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 22);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            //
            // OpenStrategyDialog
            //
            this.AcceptButton = this.buttonSearch;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(618, 371);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonSearch);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxStrategyID);
            this.Controls.Add(this.label1);
            this.Name = "OpenStrategyDialog";
            this.Text = "打开策略";
            this.Load += new System.EventHandler(this.OpenStrategyDialog_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OpenStrategyDialog_FormClosing);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
