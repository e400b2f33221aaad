/*
 * Shows the merged server-side code for a strategy version and turns compiler error lines in it
 * into links back to the strategy or function source. On load, a top-level dialog registers for
 * G56 replies, sends a G55 request and stays disabled behind a waiting bar until UpdateLog hands
 * the returned code to the UI thread. Double-clicking an error line in the editor finds the
 * matching line of the stored code and reads its trailing marker comment. It then uses the key
 * table built from the code's first line to fill the error list. Double-clicking a list row either
 * opens the source form at the error line or, on a top-level dialog, opens a child dialog that
 * shares the same table and code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ScintillaNet;
using LuaEditor.CommonClass;
using StrategyMonitor.Server;
using LuaFrameWork.SCSMessage;
using LuaEditor.Messages;
using LuaFrameWork;
using LuaFrameWork.SMGui.CustomerControls.LuaScript;
using log4net;
using DataAccess.Data;

namespace LuaEditor.Dialogs
{
    public partial class MergedCodeDialog : BaseDialog, StrategyMonitor.Server.IEventListener
    {
        #region Fields

        protected readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private bool m_isShowMeger = true;

        //策略后台代码ID
        private string strategyServerID = string.Empty;
        //版本号
        private string versionID = string.Empty;

        //策略窗体
        private LuaEditor.MDIForms.StrategyForm parentSF = new LuaEditor.MDIForms.StrategyForm();

        //编译策略后的代码
        private string cdoubleplusCode = string.Empty;


        //编译成功以后保存代码
        private ScintillaNet.Scintilla CodeSciControl = new Scintilla();

        //解析处理通过MSSL编译好后的CDouble++代码
        private Dictionary<string, FunctionInfo> functionDic = new Dictionary<string, FunctionInfo>();

        /// <summary>
        /// False for a dialog opened directly, which fetches code on load. True for the child
        /// dialog opened from the error list, which instead receives the code and the function
        /// table from its parent.
        /// </summary>
        private bool locateLuaCodeLine;

        /// <summary>
        /// The child dialog is reused across double-clicks on the error list. It is recreated only
        /// when missing or disposed, and it is disposed when this dialog closes.
        /// </summary>
        private MergedCodeDialog errorMessageDialog;

        /// <summary>
        /// Created in the load handler only when code is fetched. closeWaittingProcessBar expects
        /// it to exist when a G56 reply is handled.
        /// </summary>
        private WaitingProcessBar waitingProcessBar;

        #endregion

        /// <summary>
        /// Keeps both the editor and the error list visible; the error-list handler uses this
        /// constructor for child dialogs.
        /// </summary>
        public MergedCodeDialog()
        {
            InitializeComponent();

            m_isShowMeger = true;
        }

        #region 属性

        public string StrategyServerID
        {
            get { return strategyServerID; }
            set { strategyServerID = value; }
        }

        public string VersionID
        {
            get { return versionID; }
            set { versionID = value; }
        }

        public LuaEditor.MDIForms.StrategyForm ParentSF
        {
            get { return parentSF; }
            set { parentSF = value; }
        }

        //是否在双击错误提示的时候，定位到Lua代码中的行数
        public bool LocateLuaCodeLine
        {
            get { return locateLuaCodeLine; }
            set { locateLuaCodeLine = value; }
        }

        #endregion

        /// <summary>
        /// With isShowMerge false, the error list is hidden and the editor is docked to fill the
        /// form, so only the message text shows under a publish-failed title.
        /// </summary>
        public MergedCodeDialog(bool isShowMerge)
        {
            InitializeComponent();

            m_isShowMeger = isShowMerge;
            if (!m_isShowMeger)
            {
                this.Text = "发布失败";
                listViewErrorList.Hide();
                codeEditorControlCode.Dock = DockStyle.Fill;
                return;
            }

            this.Text = "合并代码";
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void listViewErrorList_DoubleClick(object sender, EventArgs e)
        {
            if (locateLuaCodeLine)
            {
                // A missing tag defaults to "1", which sends the row to the strategy branch; rows
                // built by SetErrorViewList carry a function key instead.
                string tagValue = "1";
                if (listViewErrorList.SelectedItems[0].Tag != null)
                {
                    tagValue = listViewErrorList.SelectedItems[0].Tag.ToString();
                }
                // The third column holds the 1-based line number. A non-numeric value leaves line
                // at 0, and positive values are shifted to the 0-based index that SetHighLightLine
                // receives, so "12" becomes 11.
                string lineNumber = listViewErrorList.SelectedItems[0].SubItems[2].Text;
                int line = 0;
                int.TryParse(lineNumber, out line);
                if (line > 0)
                {
                    line --;
                }
                if (tagValue == "1")
                {
                    //策略代码上出错
                    string strategyUUID = string.Empty;
                    string strategyName = string.Empty;
                    string strategyID = string.Empty;
                    string publicType = string.Empty;
                    string userID = string.Empty;
                    string category = string.Empty;
                    // The row text is expected in the form UUID.lua(ID). For "abc.lua(7)",
                    // indexLua is 3 and the closing bracket is at 9, which gives the UUID "abc"
                    // and an ID taken from index 8 with length 1, "7".
                    if (listViewErrorList.SelectedItems[0].Text.Contains(".lua("))
                    {
                        int indexLua = listViewErrorList.SelectedItems[0].Text.IndexOf(".lua(");
                        strategyUUID = listViewErrorList.SelectedItems[0].Text.Substring(0, indexLua);
                        int indexBracket = listViewErrorList.SelectedItems[0].Text.IndexOf(")");
                        strategyID = listViewErrorList.SelectedItems[0].Text.Substring(indexLua + 5, indexBracket - 5 - indexLua);
                        //得到策略
                        CommonData.GetStrategies();
                        // The strategy table is refreshed and then read under its lock. Single
                        // quotes are doubled so the UUID stays a literal inside the Select filter
                        // expression.
                        lock (CommonData.StrategyDT)
                        {
                            DataRow[] drArray = CommonData.StrategyDT.Select(string.Format("STRATEGY_ID = '{0}'", strategyUUID.Replace("'", "''")));
                            if (drArray != null && drArray.Length > 0)
                            {
                                strategyName = drArray[0]["STRATEGY_NAME"].ToString();
                                publicType = drArray[0]["PUBLICTYPE"].ToString();
                                userID = drArray[0]["USERID"].ToString();
                                category = drArray[0]["CATEGORY"].ToString();
                                // The strategy form is opened and the line highlighted only when a
                                // matching row exists; otherwise the double-click does nothing.
                                LuaEditorHandler.OpenStrategyForm(strategyUUID, strategyID, strategyName, publicType, userID, category);
                                LuaEditorHandler.SetHighLightLine(line);
                            }
                        }
                    }
                }
                else//是函数出错
                {
                    // The tag is a key into functionDic, and keys absent from the table are
                    // ignored. The function name is looked up in FunctionsDT for owner, publish
                    // type and category before the function form opens.
                    if (functionDic.ContainsKey(tagValue))
                    {
                        FunctionInfo functionInfo = functionDic[tagValue];
                        string functionName = functionInfo.functionName;
                        string functionVersion = functionInfo.functionVersion;

                        DataRow[] drArray = CommonData.FunctionsDT.Select(string.Format("FUNCTION_NAME = '{0}'", functionName.Replace("'", "''")));
                        if (drArray != null && drArray.Length > 0)
                        {
                            string userID = drArray[0]["USERID"].ToString();
                            string publicType = drArray[0]["PUBLICTYPE"].ToString();
                            string category = drArray[0]["CATEGORY"].ToString();
                            LuaEditorHandler.OpenFunctionForm(functionName, functionVersion, userID, publicType, category);
                            LuaEditorHandler.SetHighLightLine(line);
                        }
                    }
                }

            }
            else
            {
                // On a top-level dialog, the selected description is shown in a child dialog that
                // can locate lines, instead of jumping to the source.
                if (listViewErrorList.SelectedItems.Count > 0)
                {
                    //发布时，不定位Lua代码中的错误行
                    if (errorMessageDialog == null || errorMessageDialog.IsDisposed)
                    {
                        errorMessageDialog = new MergedCodeDialog();
                    }
                    errorMessageDialog.locateLuaCodeLine = true;
                    errorMessageDialog.ParentSF = parentSF;
                    // The child gets the same dictionary instance and the code text, so its own
                    // SetErrorViewList can resolve error lines without fetching again.
                    errorMessageDialog.functionDic = functionDic;
                    errorMessageDialog.cdoubleplusCode = cdoubleplusCode;
                    errorMessageDialog.CodeSciControl.Text = cdoubleplusCode;
                    // Warnings are dropped so the child's editor lists only the remaining message
                    // lines for double-clicking.
                    errorMessageDialog.codeEditorControlCode.ScintillaControl.Text = filterWarning(listViewErrorList.SelectedItems[0].SubItems[1].Text);
                    // A child that is already visible is updated in place rather than shown again.
                    if (errorMessageDialog.Visible)
                    {
                        return;
                    }
                    errorMessageDialog.Show(this);
                }
            }

        }

        //过滤掉警告信息
        private string filterWarning(string text)
        {
            if (text == null || text == string.Empty)
            {
                return string.Empty;
            }
            // Splits on newlines, drops blank entries and every line containing ": warning:", then
            // rejoins the rest with a trailing newline. "a: warning: x\nb: error: y" yields "b:
            // error: y\n", and text made only of newlines yields an empty string.
            string[] textArray = text.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);

            if (textArray != null && textArray.Length > 0)
            {
                StringBuilder sb = new StringBuilder();
                foreach (string textRow in textArray)
                {

                    if (!textRow.Contains(": warning:"))
                    {

                        sb.Append(textRow);
                        sb.Append("\n");
                    }
                }
                return sb.ToString();
            }
            return string.Empty;
        }

        private void ScintillaControl_DoubleClick(object sender, EventArgs e)
        {
            // Only a Scintilla sender is handled, and the list that gets filled is this dialog's
            // own.
            if (sender is Scintilla)
            {
                Scintilla scintillaControl = sender as Scintilla;
                SetErrorViewList(scintillaControl, this);
            }
        }

        /// <summary>
        /// Reads the editor line under the caret and, if it is an error line, maps it to the
        /// functions named in the marker comment of the matching stored-code line, adding one row
        /// for each known function key.
        /// </summary>
        private void SetErrorViewList(Scintilla scintillaControl, MergedCodeDialog mergedCodeDialog)
        {
            mergedCodeDialog.listViewErrorList.Items.Clear();
            //解析函数名
            if (functionDic.Count == 0)
            {
                // The table is built lazily from the stored code's header when it is empty; a
                // child dialog receives an already filled table from its parent.
                AnalyzeFunctions(cdoubleplusCode);
            }
            // The caret line number is 0-based and indexes the same Lines collection; the line's
            // newline is removed before parsing.
            int lineNumber = scintillaControl.Caret.LineNumber;
            string errorText = scintillaControl.Lines[lineNumber].Text;

            if (errorText.Contains(": error:"))
            {
                errorText = errorText.Replace("\n", string.Empty);
                // The line number sits between the first and second colons. For "f:12: error: x",
                // the text after the first colon is "12: error: x", and the part before its next
                // colon is "12".
                int index = errorText.IndexOf(":");
                string lineNumberText = errorText.Substring(index + 1);
                index = lineNumberText.IndexOf(":");
                lineNumberText = lineNumberText.Substring(0, index);

                //解析当前行的函数
                string lineText = CodeSciControl.Lines[int.Parse(lineNumberText) - 1].Text;
                // int.Parse turns the 1-based number into a 0-based index into CodeSciControl,
                // which holds the merged code; the text after the last // on that line names where
                // the code came from.
                lineText = lineText.Replace("\n", string.Empty);
                if (lineText.LastIndexOf("//") != -1)
                {
                    index = lineText.LastIndexOf("//");
                    string lineCode = lineText.Substring(index + 2);
                    string[] funcNameStringArray = (lineCode).Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
                    if (funcNameStringArray != null && funcNameStringArray.Length > 0)
                    {
                        foreach (string funcNameString in funcNameStringArray)
                        {
                            index = funcNameString.IndexOf("(");
                            string hashCodeString = funcNameString.Substring(0, index);
                            string errorLineString = funcNameString.Substring(index + 1);
                            errorLineString = errorLineString.Replace(")", string.Empty);
                            if (functionDic.ContainsKey(hashCodeString))
                            {
                                ListViewItem item = new ListViewItem();
                                string errorType = errorText;

                                item.Tag = hashCodeString;
                                item.Text = functionDic[hashCodeString].functionName + "(" + functionDic[hashCodeString].functionVersion + ")";

                                item.SubItems.Add(errorType);
                                item.SubItems.Add(errorLineString);
                                // Each row is inserted at the top, so segments appear in reverse
                                // of their order in the marker. The row tag keeps the key for
                                // listViewErrorList_DoubleClick.
                                mergedCodeDialog.listViewErrorList.Items.Insert(0, item);
                            }
                        }

                    }

                }
            }
        }

        #region IEventListener 成员

        /// <summary>
        /// Receives the G56 messages this dialog registered for in the load handler; null messages
        /// are ignored.
        /// </summary>
        public void OnEventMessage(IEventMessage msg)
        {
            if (msg != null)
            {
                UpdateLog(msg);
            }
        }

        private void UpdateLog(IEventMessage msg)
        {
            if (msg != null)
            {
                // The reply is read as a G55 object whose MessageType marks the G56 answer; other
                // types are ignored.
                G55 g55Message = msg as G55;
                if (g55Message.MessageType == "G56")
                {
                    //这里返回的是CDouble++的代码
                    string details = g55Message.Details;

                    // The reply arrives on a messaging thread, so the code is stored and the form
                    // is re-enabled on the UI thread. This is skipped if the dialog has no handle
                    // yet or has already been disposed.
                    if (this.IsHandleCreated && !this.IsDisposed)
                    {
                        this.BeginInvoke(new dealProcessBar(delegate
                        {
                            cdoubleplusCode = details;
                            CodeSciControl.Text = cdoubleplusCode;
                            closeWaittingProcessBar();
                        }));
                    }
                }
            }
        }
        
        /// <summary>
        /// Builds functionDic from the first line of the merged code, which is expected to hold
        /// colon-separated KEY.NAME(VERSION) entries after a //. "//a1.Foo(2):b2.Bar(3)" yields a1
        /// → Foo/2 and b2 → Bar/3, while code without a newline adds nothing.
        /// </summary>
        private void AnalyzeFunctions(string code)
        {
            if (code.Contains("\n"))
            {
                //解析头的第一行信息
                int newLineIndex = code.IndexOf("\n");
                string firstLineText = code.Substring(0, newLineIndex);
                //去掉//
                firstLineText = firstLineText.Replace("//", string.Empty);
                string[] textArray = firstLineText.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                if (textArray != null && textArray.Length > 0)
                {
                    foreach (string text in textArray)
                    {
                        // Entries without a dot are skipped. Only the first dot splits the key
                        // from the name, and the version drops its final character, taken to be
                        // the closing bracket. A repeated key keeps the last entry.
                        if (text.IndexOf(".") != -1)
                        {
                            //解析函数
                            int index = text.IndexOf(".");
                            string hashCodeString = text.Substring(0, index);
                            //函数名(函数版本)
                            string functionNameAndVersion = text.Substring(index + 1);
                            string functionName = functionNameAndVersion;
                            string functionVersion = string.Empty;
                            if (functionNameAndVersion.IndexOf("(") != -1)
                            {
                                int indexLeft = functionNameAndVersion.IndexOf("(");
                                functionName = functionName.Substring(0, indexLeft);
                                functionVersion = functionNameAndVersion.Substring(indexLeft + 1);
                                functionVersion = functionVersion.Substring(0, functionVersion.Length - 1);
                            }
                            FunctionInfo functionInfo = new FunctionInfo();
                            functionInfo.functionName = functionName;
                            functionInfo.functionVersion = functionVersion;
                            functionDic[hashCodeString] = functionInfo;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// This dialog handles no SS messages.
        /// </summary>
        public void OnSSEventMessage(SSMessageContainer ssMsgContainer)
        {
        }

        #endregion
        #region Socket

        //发送消息获取后台代码内容
        public void GetSSCode()
        {
            // Both IDs are required; if either is missing, no request is sent and the method
            // returns without a message.
            if (strategyServerID == null || strategyServerID == string.Empty || versionID == null || versionID == string.Empty)
            {
                return;
            }
            try
            {
                G55 g55Message = new G55();
                g55Message.MessageType = "G55";
                // PortfolioID is the publish date followed by the publish time, as returned by
                // CommonMessages.
                g55Message.PortfolioID = CommonMessages.GetPublishDate() + CommonMessages.GetPublishTime();
                g55Message.CodeID = strategyServerID;
                g55Message.VersionID = versionID;
                g55Message.ReserveString = string.Empty;
                g55Message.SendMsg();
            }
            catch (Exception ex)
            {
                // Send failures are logged and reported to the user but not rethrown, so the load
                // handler goes on to show the waiting bar.
                log.Error("GetSSCode==" + ex.Message);
                MessageBox.Show("发送消息出现异常！", LuaFrameWork.CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region 内部类

        public class FunctionInfo
        {
            public string functionName = string.Empty;
            public string functionVersion = string.Empty;
        }

        #endregion

        /// <summary>
        /// Unregisters from G56 so later replies no longer reach this form. It then disposes the
        /// child dialog and the off-screen Scintilla, which is not on the form's control tree and
        /// so is not disposed with it.
        /// </summary>
        private void MergedCodeDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            log.Info("form close");
            LuaFrameWork.CallBackClass.RemoveListener("G56", this);
            if (errorMessageDialog != null && !errorMessageDialog.IsDisposed)
            {
                errorMessageDialog.Dispose();
            }
            if (CodeSciControl != null && !CodeSciControl.IsDisposed)
            {
                CodeSciControl.Dispose();
            }
        }

        private void MergedCodeDialog_Load(object sender, EventArgs e)
        {
            log.Info("form load");
            // Only a top-level dialog fetches code. The listener is registered before the request
            // goes out, and the form stays disabled until closeWaittingProcessBar runs.
            if (!locateLuaCodeLine)
            {
                //加载所有函数，知道该函数是属于谁的。。。
                DataAccess.Data.CommonData.LoadAllFunction();
                //注册监听事件 监听G56
                LuaFrameWork.CallBackClass.AddListener("G56", this);
                //发送消息，获取后台代码与合并后的代码
                GetSSCode();

                waitingProcessBar = new WaitingProcessBar();
                waitingProcessBar.Show(this);
                this.Enabled = false;
            }
        }
        /// <summary>
        /// A parameterless delegate used with BeginInvoke in UpdateLog.
        /// </summary>
        delegate void dealProcessBar();

        #region 关闭等待窗口
        /// <summary>
        /// Runs on the UI thread after the G56 reply. It flags the waiting bar as answered before
        /// closing it, shows the fetched code in the editor and re-enables the form.
        /// </summary>
        private void closeWaittingProcessBar()
        {
            waitingProcessBar.isAcceptG55 = true;
            waitingProcessBar.Close();
            codeEditorControlCode.CodeText = cdoubleplusCode;
            this.Enabled = true;
        }
        #endregion
    }
}
