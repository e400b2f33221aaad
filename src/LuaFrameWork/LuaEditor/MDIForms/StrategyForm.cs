/*
 * A strategy document window pairs a version tree with a Lua code editor. ShowVersionForm turns
 * the VersionTree XML into child nodes under a root named after the strategy, and selects the node
 * whose tag equals VersionNumber, so StrategyName, VersionTree and VersionNumber should be set
 * before it runs. CheckGrammer parses the editor text through the shared LuaAnalysis, collects
 * errors with a handler attached only for that call, then publishes them to ErrorInfoList, the
 * status label and the output window. Closing the window removes it from
 * CommonSettings.StrategyFormCollection.
 */
namespace LuaEditor.MDIForms
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;
    using System.Xml;
    using LuaEditor.CommonClass;
    using LuaEditor.StrategyEnums;
    using LuaFrameWork;
    using LuaFrameWork.Messages;
    using LuaFrameWork.SMGui.CustomerControls.LuaScript;
    using LuaMaker.LMDataObjects;

    /// <summary>
    /// A strategy's (or shared function's) document window: its version tree on the left, its
    /// code on the right. Made by CreateStrategyForm and kept in CommonSettings.StrategyFormCollection
    /// while it is open.
    /// </summary>
    public class StrategyForm : BaseDocumentMDIForm
    {
        public ScintillaNETPanel codeEditorControlCode;
        public TreeView treeViewStrategy;
        private SplitContainer splitContainer;

        private string m_StrategyID = string.Empty;
        private string m_StrategyName = string.Empty;
        private LuaActionType m_ActionType = LuaActionType.Open;
        private LuaEditor.LuaMainForm m_LuaMainForm;

        public StrategyForm()
        {
            this.InitializeComponent();
            // The constructor subscribes here, so every instance leaves the shared collection when
            // it closes, whoever opened it.
            this.FormClosed += new FormClosedEventHandler(this.StrategyForm_FormClosed);
        }

        public string StrategyID
        {
            get { return this.m_StrategyID; }
            set { this.m_StrategyID = value; }
        }

        /// <summary>
        /// The name also titles the window and its tab.
        /// </summary>
        public string StrategyName
        {
            get { return this.m_StrategyName; }
            set
            {
                this.m_StrategyName = value;
                this.Text = value;
                this.TabText = value;
            }
        }

        public LuaActionType ActionType
        {
            get { return this.m_ActionType; }
            set { this.m_ActionType = value; }
        }

        /// <summary>
        /// The editor window that shows this document.
        /// </summary>
        public LuaEditor.LuaMainForm LuaMainForm
        {
            get { return this.m_LuaMainForm; }
            set { this.m_LuaMainForm = value; }
        }

        /// <summary>
        /// Fills the tree from VersionTree: the strategy name at the root, one node per version
        /// below it (its text, with the version number as the tag). A tree that does not parse
        /// leaves the root alone.
        /// </summary>
        public override void ShowVersionForm()
        {
            // Clearing first lets a repeated call rebuild the tree instead of adding a second
            // root.
            this.treeViewStrategy.Nodes.Clear();
            TreeNode root = this.treeViewStrategy.Nodes.Add(this.StrategyName);
            // With no tree text the window shows only the unexpanded root.
            if (string.IsNullOrEmpty(this.VersionTree))
            {
                return;
            }
            try
            {
                string tree = this.VersionTree;
                // Characters that XML 1.0 forbids would make LoadXml throw, so they are stripped
                // first.
                CallBackClass.ConvertToValidXmlStr(ref tree);
                XmlDocument xmlDoc = new XmlDocument();
                // A null resolver stops loading from fetching external DTDs or entities.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(tree);
                DataTable versions = LuaFrameWork.CommonClass.parseXMLNodeList(SubversionXML.GetXmlNodeList(xmlDoc));
                // The tree comes in two forms: ITEM_TEXT/ITEM_TAG entries, or log entries with a
                // revision attribute.
                string textColumn = versions.Columns.Contains("ITEM_TEXT") ? "ITEM_TEXT" : "revision";
                // Without ITEM_TAG the revision doubles as tag, so a log entry with revision 12
                // gives a node whose text and tag are both "12".
                string tagColumn = versions.Columns.Contains("ITEM_TAG") ? "ITEM_TAG" : "revision";
                // If neither ITEM_TEXT nor revision exists, the root stays childless and
                // collapsed.
                if (!versions.Columns.Contains(textColumn))
                {
                    return;
                }
                foreach (DataRow row in versions.Select("", textColumn))
                {
                    TreeNode node = root.Nodes.Add(row[textColumn].ToString());
                    // The tag is trimmed so that stray whitespace does not stop the exact,
                    // case-sensitive match with VersionNumber.
                    node.Tag = row[tagColumn].ToString().Trim();
                    // If several rows match, the last one matched stays selected.
                    if ((string)node.Tag == this.VersionNumber)
                    {
                        this.treeViewStrategy.SelectedNode = node;
                    }
                }
                root.Expand();
            }
            catch (Exception ex)
            {
                // Any failure is only logged, and nodes added before it remain.
                log.Error(ex);
            }
        }

        /// <summary>
        /// Parses the code with the document's LuaAnalysis and lists what it finds in the output
        /// window: one row for a syntax error, none for code that parses.
        /// </summary>
        public override void CheckGrammer()
        {
            List<ListViewItem> errors = new List<ListViewItem>();
            EventHandler onParsed = delegate(object sender, EventArgs e)
            {
                LuaAnalysis.LuaAnalysisEventArgs result = e as LuaAnalysis.LuaAnalysisEventArgs;
                if (result != null && result.IsError)
                {
                    // The first column reads name(version), for example "Alpha(3)"; the third
                    // holds ErrLine, which the output window reads as a 1-based line.
                    ListViewItem item = new ListViewItem(this.StrategyName + "(" + this.VersionNumber + ")");
                    item.SubItems.Add(result.ErrSign + ": " + result.Errmsg);
                    item.SubItems.Add(result.ErrLine);
                    errors.Add(item);
                }
            };
            LuaFileAndCode code = new LuaFileAndCode();
            code.LuaShortFileName = this.StrategyID + ".lua";
            code.LuaCode = this.codeEditorControlCode.ScintillaControl.Text;
            // A row is collected only if ParseCompleted fires before SubParseLua returns. The
            // finally block detaches the handler even when parsing throws, so later parses by this
            // LuaAnalysis add nothing here.
            this.LuaAnalysis.ParseCompleted += onParsed;
            try
            {
                this.LuaAnalysis.SubParseLua(code);
            }
            finally
            {
                this.LuaAnalysis.ParseCompleted -= onParsed;
            }
            // This is replaced even when empty, so errors from an earlier check do not linger.
            this.ErrorInfoList = errors;
            // The status label and output window may be unset; the errors are still stored.
            if (this.BottomLableStates != null)
            {
                this.BottomLableStates.Text = errors.Count == 0 ? "语法检查通过" : "语法检查发现错误";
            }
            if (this.OutPutForm != null)
            {
                this.OutPutForm.ShowErrors(errors);
            }
        }

        private void StrategyForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            CommonSettings.StrategyFormCollection.Remove(this);
        }

        private void InitializeComponent()
        {
            this.splitContainer = new SplitContainer();
            this.treeViewStrategy = new TreeView();
            this.codeEditorControlCode = new ScintillaNETPanel();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            this.treeViewStrategy.Dock = DockStyle.Fill;
            this.treeViewStrategy.HideSelection = false;
            this.treeViewStrategy.Name = "treeViewStrategy";
            this.codeEditorControlCode.Dock = DockStyle.Fill;
            this.codeEditorControlCode.Name = "codeEditorControlCode";
            this.splitContainer.Dock = DockStyle.Fill;
            this.splitContainer.Panel1.Controls.Add(this.treeViewStrategy);
            this.splitContainer.Panel2.Controls.Add(this.codeEditorControlCode);
            this.splitContainer.SplitterDistance = 160;
            this.ClientSize = new System.Drawing.Size(760, 480);
            this.Controls.Add(this.splitContainer);
            this.Name = "StrategyForm";
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
