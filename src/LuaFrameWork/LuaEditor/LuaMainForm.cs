/*
 * An MDI editor window that fetches a strategy or shared function from the server and shows each
 * version in its own document window. Every open path ends in OpenCode: the menu dialogs, the
 * load-time open when Model is 1, and calls from outside through this window or LuaEditorHandler.
 * OpenCode asks for the version tree with G03 when none is given, picks the last version, fetches
 * its code with G05 and hands the new window to ShowDocument. The constructor registers this
 * window in LuaEditorHandler.ExistStrategy and FormClosed clears it, so the static handler can
 * reach it while it is open. All document windows share one output window and the status label.
 */
namespace LuaEditor
{
    using System;
    using System.Data;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml;
    using LuaEditor.CommonClass;
    using LuaEditor.Dialogs;
    using LuaEditor.MDIForms;
    using LuaEditor.StrategyEnums;
    using LuaFrameWork;
    using LuaFrameWork.Messages;
    using LuaFrameWork.SCSMessage;

    /// <summary>
    /// The Lua editor that VELRITOR opens in-process: an MDI window holding one document window per
    /// strategy or shared function version, fetched from the server (G03 version tree, G05 code),
    /// with the syntax check's output window and the merged server code (G55/G56).
    /// </summary>
    public class LuaMainForm : BaseParentForm
    {
        protected readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private MenuStrip menuStripMain;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem openStrategyToolStripMenuItem;
        private ToolStripMenuItem openFunctionToolStripMenuItem;
        private ToolStripMenuItem closeToolStripMenuItem;
        private ToolStripMenuItem toolsToolStripMenuItem;
        private ToolStripMenuItem checkGrammerToolStripMenuItem;
        private ToolStripMenuItem mergedCodeToolStripMenuItem;
        private StatusStrip statusStripMain;
        private ToolStripStatusLabel toolStripStatusLabelState;
        /// <summary>
        /// One output window for the whole editor. ShowDocument hands it to every document, and the
        /// grammar check shows it inside this window.
        /// </summary>
        private CompileOutPutForm m_OutPutForm = new CompileOutPutForm();

        /// <summary>
        /// Set from outside before the window loads. The load handler reads them when Model is 1,
        /// and GetFormLayout writes out the portfolio, strategy and version ids.
        /// </summary>
        private string m_StrategyID = string.Empty;
        private string m_PortfolioID = string.Empty;
        private string m_StrategyName = string.Empty;
        private string m_FunctionName = string.Empty;
        private string m_FunctionOwnerID = string.Empty;
        private string m_VersionID = string.Empty;
        private string m_PublicType = string.Empty;
        private string m_StrategyOwnerID = string.Empty;
        private int m_Model;

        public LuaMainForm()
        {
            this.InitializeComponent();
            // The user id is copied once here, so the dialogs see the owner that was current when
            // this window was made.
            CommonSettings.UserID = CallBackClass.OwnerID;
            // Registering replaces any earlier window in the handler. The FormClosed handler
            // removes this one only if it is still the registered one.
            LuaEditorHandler.ExistStrategy = this;
        }

        public string StrategyID
        {
            get { return m_StrategyID; }
            set { m_StrategyID = value; }
        }

        public string PortfolioID
        {
            get { return m_PortfolioID; }
            set { m_PortfolioID = value; }
        }

        public string StrategyName
        {
            get { return m_StrategyName; }
            set { m_StrategyName = value; }
        }

        /// <summary>
        /// Set instead of a strategy name when the code to open is a shared function.
        /// </summary>
        public string FunctionName
        {
            get { return m_FunctionName; }
            set { m_FunctionName = value; }
        }

        public string FunctionOwnerID
        {
            get { return m_FunctionOwnerID; }
            set { m_FunctionOwnerID = value; }
        }

        public string VersionID
        {
            get { return m_VersionID; }
            set { m_VersionID = value; }
        }

        public string PublicType
        {
            get { return m_PublicType; }
            set { m_PublicType = value; }
        }

        public string StrategyOwnerID
        {
            get { return m_StrategyOwnerID; }
            set { m_StrategyOwnerID = value; }
        }

        /// <summary>
        /// 1: open the strategy or function set on this window when it loads; 0: start empty.
        /// </summary>
        public int Model
        {
            get { return m_Model; }
            set { m_Model = value; }
        }

        /// <summary>
        /// Opens a version of a strategy or shared function (code type "2" or "1") in a document
        /// window: the version tree comes from G03 unless given, the code of the version from G05.
        /// With no version given the last one is taken; a code with no version on the server gets
        /// a new, empty window. Returns the window, or null when the server refuses.
        /// </summary>
        public StrategyForm OpenCode(string codeID, string codeType, string name, string ownerID, string versionNumber, string versionTree, LuaActionType action)
        {
            if (versionTree == null)
            {
                G03 g03 = new G03();
                g03.CodeID = codeID;
                g03.CodeType = codeType;
                g03.ReserveString = "";
                g03.MessageType = "G03";
                g03.UserID = ownerID;
                g03.SendMsg();
                // The reply is cast with as, so a reply of another type becomes null and
                // IsAccepted rejects it without a message.
                g03 = g03.GetResponse() as G03;
                if (!IsAccepted(g03))
                {
                    return null;
                }
                versionTree = g03.Details;
            }
            if (string.IsNullOrEmpty(versionNumber))
            {
                // A tree whose entry that sorts last by text carries tag "7" gives "7". A tree
                // with no entries leaves the version empty and takes the branch below.
                versionNumber = GetLastVersion(versionTree);
            }
            StrategyForm form;
            if (string.IsNullOrEmpty(versionNumber))
            {
                // A code with no version yet gets a new empty window, with no G05 request and
                // LuaActionType.New whatever action was passed in.
                form = CreateStrategyForm.GetStrateyForm(codeID, name, string.Empty, null, null, LuaActionType.New);
            }
            else
            {
                G05 g05 = new G05();
                g05.CodeID = codeID;
                g05.CodeType = codeType;
                g05.MessageType = "G05";
                g05.UserID = ownerID;
                g05.VersionID = versionNumber;
                g05.SendMsg();
                g05 = g05.GetResponse() as G05;
                // A refusal returns null before any window is made, so nothing is shown.
                if (!IsAccepted(g05))
                {
                    return null;
                }
                form = CreateStrategyForm.GetStrateyForm(codeID, name, versionNumber, versionTree, g05.Details, action);
            }
            this.ShowDocument(form);
            return form;
        }

        /// <summary>
        /// Called by VELRITOR when this window is open already: opens the function (functionName
        /// set) or the strategy it names, again if it is open, at the version given (without
        /// VELRITOR's "_1"/"_2" marks).
        /// </summary>
        public void OpenFunctionWithClient(string portfolioID, string codeID, string versionID, string category, string functionName, string strategyName, string publicType)
        {
            // The markers are removed wherever they occur; "5_1" becomes "5".
            string version = versionID.Replace("_1", "").Replace("_2", "");
            StrategyForm form;
            // A non-empty function name wins, and the function is fetched for this window's
            // FunctionOwnerID. Otherwise the strategy is fetched for StrategyOwnerID. Both calls
            // pass LuaActionType.Update.
            if (functionName != "")
            {
                form = this.OpenCode(functionName, "1", functionName, this.FunctionOwnerID, version, null, LuaActionType.Update);
            }
            else
            {
                form = this.OpenCode(codeID, "2", strategyName, this.StrategyOwnerID, version, null, LuaActionType.Update);
            }
            // An empty category leaves the window's Category unchanged.
            if (form != null && category != "")
            {
                form.Category = category;
            }
        }

        /// <summary>
        /// The window's place and what it shows, as VELRITOR keeps the layout of its windows.
        /// </summary>
        public string GetFormLayout()
        {
            StringBuilder strFormInfo = new StringBuilder();
            // Only the main window's bounds, whether it is the active form (1 or 0), and the
            // portfolio, strategy and version ids set on it are written. Open document windows are
            // not listed.
            strFormInfo.Append("<Form name=\"LuaEditor\">");
            strFormInfo.Append("<X>" + this.Location.X + "</X>");
            strFormInfo.Append("<Y>" + this.Location.Y + "</Y>");
            strFormInfo.Append("<W>" + this.Width + "</W>");
            strFormInfo.Append("<H>" + this.Height + "</H>");
            strFormInfo.Append("<A>" + (Form.ActiveForm == this ? "1" : "0") + "</A>");
            strFormInfo.Append("<Tab>");
            strFormInfo.Append("<PID>" + this.PortfolioID + "</PID>");
            strFormInfo.Append("<SID>" + this.StrategyID + "</SID>");
            strFormInfo.Append("<VID>" + this.VersionID + "</VID>");
            strFormInfo.Append("</Tab>");
            strFormInfo.Append("</Form>");
            return strFormInfo.ToString();
        }

        public void openFunctionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (OpenFunctionDialog dialog = new OpenFunctionDialog())
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // When the dialog supplies the version tree it already loaded, OpenCode skips
                    // the G03 request. All values are read before the using block disposes the
                    // dialog.
                    StrategyForm form = this.OpenCode(dialog.FunctionName, "1", dialog.FunctionName, dialog.FunctionOwner, dialog.LastVersionID, dialog.FunctionVerionTree, LuaActionType.Open);
                    if (form != null)
                    {
                        form.Category = dialog.Category;
                    }
                }
            }
        }

        private void openStrategyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (OpenStrategyDialog dialog = new OpenStrategyDialog())
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    StrategyForm form = this.OpenCode(dialog.StrategyID, "2", dialog.StrategyName, dialog.StrategeOwnerID, dialog.StrategyVersionNumber, dialog.StrategyTreeVersion, LuaActionType.Open);
                    if (form != null)
                    {
                        form.Category = dialog.Category;
                    }
                }
            }
        }

        private void checkGrammerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BaseDocumentMDIForm document = this.ActiveMdiChild as BaseDocumentMDIForm;
            if (document != null)
            {
                // The check runs first; then the shared output window is attached to this MDI
                // parent and shown.
                document.CheckGrammer();
                this.m_OutPutForm.MdiParent = this;
                this.m_OutPutForm.Show();
            }
        }

        private void mergedCodeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StrategyForm document = this.ActiveMdiChild as StrategyForm;
            if (document == null)
            {
                MessageBox.Show(LuaEditor.Language.Strings.NoStrategySelected, LuaFrameWork.CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Shown modeless with this window as owner, so the editor stays usable while it is
            // open. It gets the active strategy's id, version and window.
            MergedCodeDialog dialog = new MergedCodeDialog();
            dialog.StrategyServerID = document.StrategyID;
            dialog.VersionID = document.VersionNumber;
            dialog.ParentSF = document;
            dialog.Show(this);
        }

        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void LuaMainForm_Load(object sender, EventArgs e)
        {
            // Only Model 1 opens code on load; any other value starts with no document.
            if (this.Model != 1)
            {
                return;
            }
            // FunctionName starts empty, so the strategy branch is taken unless a function name
            // was set before loading.
            if (this.FunctionName != "")
            {
                this.OpenCode(this.FunctionName, "1", this.FunctionName, this.FunctionOwnerID, this.VersionID, null, LuaActionType.Open);
            }
            else
            {
                this.OpenCode(this.StrategyID, "2", this.StrategyName, this.StrategyOwnerID, this.VersionID, null, LuaActionType.Open);
            }
        }

        private void LuaMainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // A newer editor window may have registered itself since; it is left in place.
            if (LuaEditorHandler.ExistStrategy == this)
            {
                LuaEditorHandler.ExistStrategy = null;
            }
        }

        private void ShowDocument(StrategyForm form)
        {
            // The shared output window, the tree and the status label are assigned before the
            // window is parented and shown, so they are in place when it first appears.
            form.OutPutForm = this.m_OutPutForm;
            form.LeftTreeView = form.treeViewStrategy;
            form.BottomLableStates = this.toolStripStatusLabelState;
            form.ShowVersionForm();
            form.MdiParent = this;
            form.Show();
            form.Activate();
        }

        /// <summary>
        /// A reply that is missing counts as refused silently; a refusal shows its reason.
        /// </summary>
        private bool IsAccepted(SCSBaseMessage reply)
        {
            if (reply == null)
            {
                return false;
            }
            // Any ResponseType other than "1" counts as a refusal, and RejectReason is mapped to
            // display text before it is shown.
            if (reply.ResponseType != "1")
            {
                MessageBox.Show(LuaFrameWork.CommonClass.getMappingString(reply.RejectReason), LuaFrameWork.CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The last version of a version tree, as the open dialogs read it: the entries sorted by
        /// their text, the tag of the last one (or the first log entry's revision); empty when the
        /// tree has none.
        /// </summary>
        private string GetLastVersion(string versionTree)
        {
            try
            {
                // The text is cleaned in place before parsing. With XmlResolver set to null,
                // LoadXml does not fetch external entities or DTDs.
                CallBackClass.ConvertToValidXmlStr(ref versionTree);
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(versionTree);
                XmlNodeList nodes = SubversionXML.GetXmlNodeList(xmlDoc);
                DataTable versions = LuaFrameWork.CommonClass.parseXMLNodeList(nodes);
                if (versions.Columns.Contains("ITEM_TAG"))
                {
                    // The sort on ITEM_TEXT is ascending, so the last row is the one whose text
                    // sorts highest. If the column exists but there are no rows, the index is -1
                    // and throws, and the catch turns that into an empty result.
                    DataRow[] rows = versions.Select("", "ITEM_TEXT");
                    return rows[rows.Length - 1]["ITEM_TAG"].ToString().Trim();
                }
                // Without an ITEM_TAG column, the first node's revision attribute is used; with
                // neither, the result is empty.
                if (nodes.Count > 0 && nodes[0].Attributes["revision"] != null)
                {
                    return nodes[0].Attributes["revision"].Value;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// Designer layout. IsMdiContainer must stay true for ShowDocument to set MdiParent, and
        /// the Load and FormClosed hooks wired at the end drive the load-time open and the handler
        /// cleanup.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStripMain = new MenuStrip();
            this.fileToolStripMenuItem = new ToolStripMenuItem();
            this.openStrategyToolStripMenuItem = new ToolStripMenuItem();
            this.openFunctionToolStripMenuItem = new ToolStripMenuItem();
            this.closeToolStripMenuItem = new ToolStripMenuItem();
            this.toolsToolStripMenuItem = new ToolStripMenuItem();
            this.checkGrammerToolStripMenuItem = new ToolStripMenuItem();
            this.mergedCodeToolStripMenuItem = new ToolStripMenuItem();
            this.statusStripMain = new StatusStrip();
            this.toolStripStatusLabelState = new ToolStripStatusLabel();
            this.menuStripMain.SuspendLayout();
            this.statusStripMain.SuspendLayout();
            this.SuspendLayout();
            this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.openStrategyToolStripMenuItem, this.openFunctionToolStripMenuItem, this.closeToolStripMenuItem });
            this.fileToolStripMenuItem.Text = "文件(&F)";
            this.openStrategyToolStripMenuItem.Text = "打开策略...";
            this.openStrategyToolStripMenuItem.Click += new EventHandler(this.openStrategyToolStripMenuItem_Click);
            this.openFunctionToolStripMenuItem.Text = "打开函数...";
            this.openFunctionToolStripMenuItem.Click += new EventHandler(this.openFunctionToolStripMenuItem_Click);
            this.closeToolStripMenuItem.Text = "退出(&X)";
            this.closeToolStripMenuItem.Click += new EventHandler(this.closeToolStripMenuItem_Click);
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.checkGrammerToolStripMenuItem, this.mergedCodeToolStripMenuItem });
            this.toolsToolStripMenuItem.Text = "工具(&T)";
            this.checkGrammerToolStripMenuItem.Text = "语法检查";
            this.checkGrammerToolStripMenuItem.Click += new EventHandler(this.checkGrammerToolStripMenuItem_Click);
            this.mergedCodeToolStripMenuItem.Text = "合并代码";
            this.mergedCodeToolStripMenuItem.Click += new EventHandler(this.mergedCodeToolStripMenuItem_Click);
            this.menuStripMain.Items.AddRange(new ToolStripItem[] { this.fileToolStripMenuItem, this.toolsToolStripMenuItem });
            this.menuStripMain.Name = "menuStripMain";
            this.statusStripMain.Items.AddRange(new ToolStripItem[] { this.toolStripStatusLabelState });
            this.statusStripMain.Name = "statusStripMain";
            this.ClientSize = new System.Drawing.Size(960, 640);
            this.Controls.Add(this.statusStripMain);
            this.Controls.Add(this.menuStripMain);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStripMain;
            this.Name = "LuaMainForm";
            this.Text = "Lua编辑器";
            this.Load += new EventHandler(this.LuaMainForm_Load);
            this.FormClosed += new FormClosedEventHandler(this.LuaMainForm_FormClosed);
            this.menuStripMain.ResumeLayout(false);
            this.statusStripMain.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
