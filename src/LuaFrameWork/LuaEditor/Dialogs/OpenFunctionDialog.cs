/*
 * Lets the user pick a stored function and fetches that function's version tree from the server.
 * On load it checks the connection and sends a G11 request for the current user. It parses the
 * reply XML and splits the FUNCTION_RECORD entries into two tables: functions owned by the current
 * user and functions owned by others. The type combo decides which table feeds the function combo,
 * with "0" for the user's own and "1" for others. On OK it resolves the chosen function's
 * category, owner and public type, then sends a G03 request and stores the version tree and latest
 * revision. It sets DialogResult.OK only when the server accepts, and the public properties carry
 * these results.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Data;

using log4net;
using LuaFrameWork;
using LuaFrameWork.SCSMessage;
using LuaFrameWork.Messages;
using LuaEditor.CommonClass;
using LuaEditor.Language;

namespace LuaEditor.Dialogs
{
    public partial class OpenFunctionDialog : BaseDialog
    {
        /// <summary>
        /// One logger per declaring type; load, close and every caught exception are written here.
        /// </summary>
        protected readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private string m_CodeID = "";       //代码ID

        public string CodeID
        {
            get { return m_CodeID; }
            set { m_CodeID = value; }
        }

        private string m_FunctionName;      //函數名稱

        public string FunctionName
        {
            get { return m_FunctionName; }
            set { m_FunctionName = value; }
        }

        private string m_FunctionVersion;

        public string FunctionVersion
        {
            get { return m_FunctionVersion; }
            set { m_FunctionVersion = value; }
        }

        /// <summary>
        /// Holds the G03 Details text; the OK handler passes this backing field by ref to
        /// ConvertToValidXmlStr, so the property returns the converted string.
        /// </summary>
        private string m_FunctionVerionTree;//函数版本树

        public string FunctionVerionTree
        {
            get { return m_FunctionVerionTree; }
            set { m_FunctionVerionTree = value; }
        }

        private string m_FunctionContent;

        public string FunctionContent
        {
            get { return m_FunctionContent; }
            set { m_FunctionContent = value; }
        }

        /// <summary>
        /// Filled from the part of USERID_PUBLICTYPE before the underscore when OK is pressed.
        /// </summary>
        private string m_FunctionOwner = "";        //代码所属 USERID

        public string FunctionOwner
        {
            get { return m_FunctionOwner; }
            set { m_FunctionOwner = value; }
        }

        /// <summary>
        /// Defaults to "0" and is overwritten only when the selected value splits into exactly two
        /// parts.
        /// </summary>
        private string m_PublicType = "0";

        public string PublicType
        {
            get { return m_PublicType; }
            set { m_PublicType = value; }
        }

        private string m_CodeType = "";

        public string CodeType
        {
            get { return m_CodeType; }
            set { m_CodeType = value; }
        }

        /// <summary>
        /// Stays at its previous value (initially "") when the version tree has no nodes or fails
        /// to parse.
        /// </summary>
        private string m_LastVersionID = "";

        public string LastVersionID
        {
            get { return m_LastVersionID; }
            set { m_LastVersionID = value; }
        }

        /// <summary>
        /// Functions whose USERID matches CommonSettings.UserID, filled during load and bound when
        /// type "0" is selected.
        /// </summary>
        private DataTable m_FunctionsDT = new DataTable("Functions");

        public DataTable FunctionsDT
        {
            get { return m_FunctionsDT; }
            set { m_FunctionsDT = value; }
        }

        /// <summary>
        /// Functions owned by any other user, bound when type "0" is not chosen and type "1" is.
        /// </summary>
        private DataTable m_OtherFunctionsDT = new DataTable("OtherFunctions");

        public DataTable OtherFunctionsDT
        {
            get { return m_OtherFunctionsDT; }
            set { m_OtherFunctionsDT = value; }
        }

        /// <summary>
        /// Two fixed rows whose FuncTypeID values "0" and "1" are the strings the combo handlers
        /// compare against.
        /// </summary>
        private DataTable m_FunctionType = new DataTable("FunctionType");

        public DataTable FunctionType
        {
            get { return m_FunctionType; }
            set { m_FunctionType = value; }
        }

        private string m_ReserveString = "";

        public string ReserveString
        {
            get { return m_ReserveString; }
            set { m_ReserveString = value; }
        }

        private string m_Category = String.Empty;
        public string Category
        {
            get { return m_Category; }
            set { m_Category = value; }
        }


        public OpenFunctionDialog()
        {
            InitializeComponent();

            #region 添加函数类型到并加载

            m_FunctionType.Columns.Add("FuncTypeID");
            m_FunctionType.Columns.Add("FuncTypeName");
            DataRow drType_My = m_FunctionType.NewRow();
            drType_My["FuncTypeID"] = "0";
            drType_My["FuncTypeName"] = "我的函数";
            m_FunctionType.Rows.Add(drType_My);

            DataRow drType_Public = m_FunctionType.NewRow();
            drType_Public["FuncTypeID"] = "1";
            drType_Public["FuncTypeName"] = "公共函数";
            m_FunctionType.Rows.Add(drType_Public);

            #endregion

            #region 初始化添加表列

            // Both function tables get the same columns; load fills only FUNCTION_NAME,
            // FUNCTION_DESCRIPTION, CATEGORY and the combined USERID_PUBLICTYPE key.
            m_FunctionsDT.Columns.Add("FUNCTION_NAME");
            m_FunctionsDT.Columns.Add("VERSION");
            m_FunctionsDT.Columns.Add("RELEASE_NO");
            m_FunctionsDT.Columns.Add("RELEASE_NOTE");
            m_FunctionsDT.Columns.Add("FUNCTION_DESCRIPTION");
            m_FunctionsDT.Columns.Add("RETURN_TYPE");

            m_FunctionsDT.Columns.Add("CATEGORY");
            m_FunctionsDT.Columns.Add("USERID_PUBLICTYPE");

            m_OtherFunctionsDT.Columns.Add("FUNCTION_NAME");
            m_OtherFunctionsDT.Columns.Add("VERSION");
            m_OtherFunctionsDT.Columns.Add("RELEASE_NO");
            m_OtherFunctionsDT.Columns.Add("RELEASE_NOTE");
            m_OtherFunctionsDT.Columns.Add("FUNCTION_DESCRIPTION");
            m_OtherFunctionsDT.Columns.Add("RETURN_TYPE");

            m_OtherFunctionsDT.Columns.Add("CATEGORY");
            m_OtherFunctionsDT.Columns.Add("USERID_PUBLICTYPE");

            #endregion

        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Validates the selection, derives owner, public type and category, then asks the server
        /// for the version tree; the dialog stays open on every failure path.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (comboBoxFunctions.Items.Count == 0 || comboBoxFunctions.SelectedItem == null)
            {
                MessageBox.Show(Strings.DidNotSelectFunction, LuaFrameWork.CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            FunctionName = comboBoxFunctions.Text;

            // Filters the currently bound table, falling back to m_FunctionsDT; quotes are doubled
            // so a name like a'b becomes a''b in the filter. Only the first match's CATEGORY is
            // used, and Category keeps its old value when nothing matches.
            DataRow[] result = (comboBoxFunctions.DataSource as DataTable ?? m_FunctionsDT).Select(string.Format("FUNCTION_NAME = '{0}'", FunctionName.Trim().Replace("'", "''")));
            if (result != null && result.Length > 0)
            {
                Category = result[0]["CATEGORY"].ToString(); 
            }

            // SelectedValue is the USERID_PUBLICTYPE key; "u01_1" splits into owner "u01" and
            // public type "1", while "a_b_1" gives three parts and leaves both fields unchanged.
            string strUSERID_PUBLICTYPE = comboBoxFunctions.SelectedValue.ToString();

            string[] arrstrUSERID_PUBLICTYPE = strUSERID_PUBLICTYPE.Split('_');
            if (arrstrUSERID_PUBLICTYPE.Length == 2)
            {
                m_FunctionOwner = arrstrUSERID_PUBLICTYPE[0];
                m_PublicType = arrstrUSERID_PUBLICTYPE[1];
            }

            // This check comes after the selection is resolved, so FunctionName, Category and
            // owner are already set even when the request is abandoned here.
            if (!CallBackClass.IsConnectState)
            {
                MessageBox.Show("服务器已断开连接。", LuaFrameWork.CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

           
           
            // G03 sends the function name as CodeID with CodeType "1" and the owner taken from the
            // selection, so another user's function is requested under that user's ID.
            try
            {
                //G03响应
                G03 g03 = new G03();
                (g03).CodeID = comboBoxFunctions.Text;
                (g03).CodeType = "1";
                (g03).ReserveString = "";
                (g03).MessageType = "G03";
                (g03).UserID = m_FunctionOwner;
                (g03).SendMsg();
                // A missing or wrongly typed response returns silently and leaves the dialog open.
                g03 = (g03).GetResponse() as G03;
                if (g03 == null)
                {
                    return;
                }
                // Only ResponseType "1" counts as success; any other value shows the mapped reject
                // reason and keeps the dialog open.
                if ((g03).ResponseType != "1")
                {
                    MessageBox.Show(LuaFrameWork.CommonClass.getMappingString((g03).RejectReason), LuaFrameWork.CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    //获取道版本树
                    FunctionVerionTree = (g03).Details;

                    #region 通过函数树获取最后版本号

                    // Parse errors here are only logged, so the dialog still closes with OK and
                    // LastVersionID unchanged.
                    try
                    {
                        XmlDocument xmlDoc = new XmlDocument();
                        // With no resolver, the document does not load external entities or DTDs.
                        xmlDoc.XmlResolver = null;

                        CallBackClass.ConvertToValidXmlStr(ref m_FunctionVerionTree);
                        xmlDoc.LoadXml(FunctionVerionTree);

                        XmlNodeList xmlvernode = SubversionXML.GetXmlNodeList(xmlDoc);

                        if (xmlvernode.Count > 0)
                        {
                            // The first node's revision attribute is taken as the latest version.
                            m_LastVersionID = xmlvernode[0].Attributes["revision"].Value;
                        }
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex);
                    }

                    #endregion

                    // Setting DialogResult on a modal form closes it with this result.
                    DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
                MessageBox.Show(ex.Message, LuaFrameWork.CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Fetches the function list, sorts it into the two tables and binds the combos; any early
        /// exit leaves the function combo unbound.
        /// </summary>
        private void OpenFunctionDialog_Load(object sender, EventArgs e)
        {
            log.Info("form load");
            // A disconnected client closes the dialog before any request is sent.
            if (!CallBackClass.IsConnectState)
            {
                MessageBox.Show("服务器已断开连接。", LuaFrameWork.CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.Close();
                return;
            }

           
            try
            {
                //G11响应
                G11 g11 = new G11();
                (g11).MessageType = "G11";
                (g11).UserID = CommonSettings.UserID;
                (g11).SendMsg();
                // A null response returns before the combos are bound, so both lists stay empty.
                g11 = (g11).GetResponse() as G11;
               
                if (g11 == null)
                {
                    return;
                }

                // A rejection shows the mapped reason and closes the dialog.
                if ((g11).ResponseType != "1")
                {
                    MessageBox.Show(LuaFrameWork.CommonClass.getMappingString((g11).RejectReason), LuaFrameWork.CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.Close();
                }
                else
                {
                    XmlDocument xmldDoc = new XmlDocument();
                    xmldDoc.XmlResolver = null;

                    string strCheck = (g11).Details;
                    // The reply text is passed through the encoding check and the validity
                    // conversion before LoadXml.
                    strCheck = CallBackClass.CheckXmlEncoding(strCheck);
                    CallBackClass.ConvertToValidXmlStr(ref strCheck);
                    xmldDoc.LoadXml(strCheck);

                    XmlNodeList xmlnodelist;
                    // Expects a DTS_FUNCTION root with FUNCTION_RECORD children; a record missing
                    // USERID, NAME, DESCRIPTION, CATEGORY or PUBLIC_TYPE makes InnerText throw,
                    // and the outer catch then skips binding while keeping rows already added.
                    xmlnodelist = xmldDoc.SelectNodes("DTS_FUNCTION/FUNCTION_RECORD");

                    string strPublicType = "";
                    foreach (XmlNode xmlNode in xmlnodelist)
                    {
                        DataRow dr;

                        // The owner test decides which table creates the row; the same test below
                        // decides which table receives it, and the two must stay in step because a
                        // row can only be added to its own table.
                        if (xmlNode.SelectSingleNode("USERID").InnerText.Trim() == CommonSettings.UserID)
                        {
                            dr = m_FunctionsDT.NewRow();
                        }
                        else
                        {
                            dr = m_OtherFunctionsDT.NewRow();
                        }

                        if (dr != null)
                        {
                            dr["FUNCTION_NAME"] = xmlNode.SelectSingleNode("NAME").InnerText.Trim();
                            dr["FUNCTION_DESCRIPTION"] = xmlNode.SelectSingleNode("DESCRIPTION").InnerText.Trim();
                            dr["CATEGORY"] = xmlNode.SelectSingleNode("CATEGORY").InnerText.Trim();

                            // An empty PUBLIC_TYPE is treated as "0"; strPublicType is reassigned
                            // for every record, so no value carries over.
                            if (xmlNode.SelectSingleNode("PUBLIC_TYPE").InnerText.Trim() == "")
                            {
                                strPublicType = "0";
                            }
                            else
                            {
                                strPublicType = xmlNode.SelectSingleNode("PUBLIC_TYPE").InnerText.Trim();
                            }

                            // Builds the composite key read back by the OK handler, such as "u01"
                            // and "0" giving "u01_0".
                            dr["USERID_PUBLICTYPE"] = xmlNode.SelectSingleNode("USERID").InnerText.Trim() + "_" + strPublicType;

                            if (xmlNode.SelectSingleNode("USERID").InnerText.Trim() == CommonSettings.UserID)
                            {
                                m_FunctionsDT.Rows.Add(dr);
                            }
                            else
                            {
                                m_OtherFunctionsDT.Rows.Add(dr);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure the method returns before binding, leaving an empty function combo
                // and the dialog open.
                log.Error(ex);
                MessageBox.Show(ex.Message, LuaFrameWork.CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            //ComboBoxFunctionType数据绑定
            comboBoxFunctionType.DataSource = m_FunctionType;
            // Binding selects the first type row, whose ID is "0", so the user's own functions are
            // normally shown first.
            comboBoxFunctionType.DisplayMember = "FuncTypeName";
            comboBoxFunctionType.ValueMember = "FuncTypeID";
            if ("0" == comboBoxFunctionType.SelectedValue.ToString())
            {
                comboBoxFunctions.DataSource = m_FunctionsDT;
                comboBoxFunctions.DisplayMember = "FUNCTION_NAME";
                comboBoxFunctions.ValueMember = "USERID_PUBLICTYPE";
            }
            else if ("1" == comboBoxFunctionType.SelectedValue.ToString())
            {
                comboBoxFunctions.DataSource = m_OtherFunctionsDT;
                comboBoxFunctions.DisplayMember = "FUNCTION_NAME";
                comboBoxFunctions.ValueMember = "USERID_PUBLICTYPE";
            }
        }

        /// <summary>
        /// Swaps the function combo's source to match the chosen type; rebinding resets the
        /// function selection.
        /// </summary>
        private void comboBoxFunctionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ("0" == comboBoxFunctionType.SelectedValue.ToString())
            {
                comboBoxFunctions.DataSource = m_FunctionsDT;
                comboBoxFunctions.DisplayMember = "FUNCTION_NAME";
                comboBoxFunctions.ValueMember = "USERID_PUBLICTYPE";
            }
            else if ("1" == comboBoxFunctionType.SelectedValue.ToString())
            {
                comboBoxFunctions.DataSource = m_OtherFunctionsDT;
                comboBoxFunctions.DisplayMember = "FUNCTION_NAME";
                comboBoxFunctions.ValueMember = "USERID_PUBLICTYPE";
            }
        }

        /// <summary>
        /// Only records the close in the log.
        /// </summary>
        private void OpenFunctionDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            log.Info("form close");
        }

    }
}
