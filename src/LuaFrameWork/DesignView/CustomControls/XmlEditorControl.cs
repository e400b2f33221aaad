/*
 * Shows the whole XML document held by XmlHandler in a Scintilla editor and keeps the text in step
 * with the XML tree views and the SM control. Saving checks the text, writes it back into
 * XmlHandler, reloads it and writes the file, then queues refreshXmlTreeAndSM to rebuild the trees
 * and the SM view; TextChanged is detached around such reloads so they do not count as edits.
 * Navigation works both ways. A tree node is found in the text either by queued tag-by-tag
 * FindNext calls or by matching its formatted XML line by line. A text line is mapped back to the
 * tree through a MyTree chain built from Scintilla fold levels. Key handling adds closing-tag
 * completion, parameter tips and a popup completion list, and a key-press time stamp with an 800
 * ms window decides whether a text change was made by the user.
 */
namespace DesignView.CustomControls
{
    using System;
    using System.Collections;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Drawing;
    using System.Data;
    using System.Data.SqlClient;
    using System.ComponentModel;
    using System.IO;
    using System.Xml;
    using Crownwood.DotNetMagic.Controls;
    using DesignView.Events;
    using DesignView.Util;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using DesignView;
    using ScintillaNet;

    using StrategyStudio.CustomControls;
    using System.Threading;


    using System.Reflection;
    using System.Configuration;
    using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
    using ZentaTix.Admin.Windows.Module.UserDesign.Design;
    using log4net;
    using StrategyStudio.MainForms;
    using StrategyStudio.Common;
    using UserDesign.SMGui.Common;
    using MainForms = StrategyStudio.MainForms;

    public partial class XmlEditorControl : BaseControl
    {
        #region 静态变量

        /// <summary>
        /// Shared by every instance of the editor. It logs the exception when jumping from a text
        /// line to the XML tree fails, and Check logs parse errors through it at Info level.
        /// </summary>
        static readonly log4net.ILog log = log4net.LogManager.GetLogger(
                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #endregion

        /// <summary>
        /// 委托，刷新XMLTreeView树
        /// </summary>
        /// <param name="node"></param>
        delegate void LocateXMLTreeViewNodeDelegate(TreeNode node);

        /// <summary>
        /// Used by LoadXml to queue AutoCompAddNewAddFuncKeyWords on the main form's message loop,
        /// so the keyword list is filled after the current call returns rather than inline.
        /// </summary>
        delegate void AutoCompAddNewAddFuncKeyWordsDelegate();

        /// <summary>
        /// 委托，刷新XML编辑器,和更新相关内容
        /// </summary>
        /// <param name="workSpaceOrFormID"></param>
        delegate void refreshXmlTreeAndSMDelegate(string workSpaceOrFormID, bool isChangeToSm);

        #region 构造函数

        /// <summary>
        /// Typed keys whose name appears in this letter list can trigger autocompletion.
        /// </summary>
        private const string charList = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";

        /// <summary>
        /// Tag names to be found one after another with FindNext, each search starting from where
        /// the previous hit left the selection. SubSearchNode, searchNodePath and travelNode fill
        /// it, and the search loops drain it and then clear it. SubSearchNode2 also clears it
        /// before refilling.
        /// </summary>
        private Queue<String> m_searchQueue = new Queue<string>();
        /// <summary>
        /// Path from a tree node up to the tree root, filled by searchParent so that the root ends
        /// on top. searchNodePath pops it from the root downward, and ClearResource empties it.
        /// </summary>
        private Stack<TreeNode> treeNodeStack = new Stack<TreeNode>();

        /// <summary>
        /// Time of the last key press, cut or paste, written together with m_IsKeyDown by
        /// RecordUserManualChangeText. IsUserJustPressKeyDown measures its 800 ms window from this
        /// value.
        /// </summary>
        DateTime m_KeyDownTime = DateTime.Now;
        /// <summary>
        /// Hidden whenever the editor is clicked or double-clicked with the left button or left by
        /// the mouse. ClearResource and Dispose both dispose it.
        /// </summary>
        Balloon balloon = new Balloon();
        /// <summary>
        /// Written by ShowSearchingNodeDialog on its own thread and read by SearchNode on the
        /// calling thread. SearchNode closes it and sets it back to null, so the next search
        /// creates a new dialog.
        /// </summary>
        static DesignView.Dialogs.SearchingNodeDialog progressForm = null;
        /// <summary>
        /// Parameter tip for function calls. scintilla_KeyDown shows it when "(" or "," is typed
        /// inside a call. Delete, Escape, Enter, Backspace and ")" hide it, and so does accepting a
        /// completion.
        /// </summary>
        BalloonTip tip = new BalloonTip();

        /// <summary>
        /// Column where "&lt;" is about to be typed, read by getCurrentColumn in KeyDown before the
        /// character is inserted. The text after this column, up to _endColumn, becomes _lastword.
        /// </summary>
        private int _startColumn;
        /// <summary>
        /// Caret column when "&gt;" or "?" is pressed, which is just after the word typed since
        /// "&lt;".
        /// </summary>
        private int _endColumn;
        /// <summary>
        /// Word between "&lt;" and "&gt;" captured on the last "&gt;" or "?" key.
        /// scintilla_KeyPress reads it to decide whether the typed "&gt;" is dropped. An empty
        /// value makes the "&gt;" handler return before it offers a completion.
        /// </summary>
        private string _lastword;
        /// <summary>
        /// Set when "??&gt;" has been inserted, so that scintilla_KeyPress drops the "?" being
        /// typed. It is decided again at every "?" key-down, which always comes before that key's
        /// KeyPress.
        /// </summary>
        private bool _isFirstQuestion;
        /// <summary>
        /// True from a "&lt;" key press until the next "&gt;" key press. The "?" completion fires
        /// only while it is set.
        /// </summary>
        private bool _isPressLefKey;
        /// <summary>
        /// Path that tsmiSave_Click writes to. When it is null, saving still updates XmlHandler and
        /// the views but writes no file.
        /// </summary>
        private string xmlFileName;
        private bool m_isInitialXmlText;
        /// <summary>
        /// Caret position recorded by ShowLineCoumnNumber and ShowLuaEditor and exposed through
        /// Pos.
        /// </summary>
        private int pos;
        /// <summary>
        /// Completion popup, created and added to the editor by LoadXml. The key handlers use it
        /// without a null check, so LoadXml must have run before keys reach scintilla_KeyDown.
        /// </summary>
        private AutoComplementList autoComplementList;

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public XmlEditorControl()
        {
            // The designer code has to run first, because the lines below and InitXmlEditor use
            // the controls it creates.
            InitializeComponent();
            xmlContextMenuStrip.Renderer = new MainForms.MenuRender();
            if (balloon == null)
            {
                balloon = new Balloon();
            }

            if (tip == null)
            {
                tip = new BalloonTip();
            }
            // The balloon has no close button; mouse clicks and leaving the editor hide it
            // instead.
            balloon.ShowCloseButton = false;

            InitXmlEditor();

            // Every construction overwrites the main form's xmlEditorControl. The editor built
            // last is therefore the one that refreshXmlTreeAndSMInThread and other callers reach
            // through MainForm.Instance.
            StrategyStudio.MainForms.MainForm.Instance.xmlEditorControl = this;//注册XmlEditorControl单例
        }

        #endregion

        #region 属性
        /// <summary>
        /// 是否只读
        /// </summary>
        public bool CanWrite
        {
            // Reads Scintilla's IsReadOnly directly, so true means the text cannot be edited, and
            // the setter writes the same flag.
            get { return (this.scintilla.IsReadOnly); }
            set
            {
                this.scintilla.IsReadOnly = value;
            }
        }

        public bool IsUserManulChangeText
        {
            // TextChanged sets this true after a recent key press, and LoadXml and
            // refreshXmlTreeAndSMInThread set it around reloads. The new-workspace branch of
            // TextChanged, ShowLuaEditor and the end of the refresh clear it.
            get { return m_IsUserManulChangeText; }
            set { m_IsUserManulChangeText = value; }
        }

        public string CurrentXMLText
        {
            // Reads and writes the editor text directly. Writing raises TextChanged while the
            // handler is attached, which marks the document modified.
            get { return scintilla.Text; }
            set { scintilla.Text = value; }
        }

        public string XmlFileName
        {
            get { return xmlFileName; }
            set { xmlFileName = value; }
        }

        public bool IsInitialXmlText
        {
            get { return m_isInitialXmlText; }
            set { m_isInitialXmlText = value; }
        }

        public int Pos
        {
            get { return pos; }
            set { pos = value; }
        }

        public SMMainFormControl sMMainFormControl
        {
            // refreshXmlTreeAndSMInThread calls ClearUI and Reload on this control, and
            // tsbReuse_Click clears it. ClearResource disposes it through RealDispose.
            get { return m_sMMainFormControl; }
            set { m_sMMainFormControl = value; }
        }

        #endregion

        #region 私有方法
        /// <summary>
        /// 初始化编辑器
        /// </summary>
        private void InitXmlEditor()
        {

            // Each Insert at index 0 pushes the earlier items to the right, so after these three
            // lines the strip starts with undo, redo, save in that order.
            this.mainToolStrip.Items.Insert(0, this.saveToolStripButton);
            this.mainToolStrip.Items.Insert(0, this.redoToolStripButton);
            this.mainToolStrip.Items.Insert(0, this.undoToolStripButton);
            // The main strip is tagged Edit&File, and subToolStrip is added to the base class's
            // toolStripList with the tag Xml.
            this.mainToolStrip.Tag = "Edit&File";
            this.toolStripList.Add(this.subToolStrip);
            this.subToolStrip.Tag = "Xml";

            // The same reverse-order inserts as above, so the context menu starts with undo, redo,
            // save and then the separator.
            this.xmlContextMenuStrip.Items.Insert(0, this.toolStripMenuSeparator);
            this.xmlContextMenuStrip.Items.Insert(0, this.tsmiSave);
            this.xmlContextMenuStrip.Items.Insert(0, this.tsmiRedo);
            this.xmlContextMenuStrip.Items.Insert(0, this.tsmiUndo);

            scintilla.Dock = DockStyle.Fill;    //填充布局
            scintilla.BringToFront();
            //格式化显示
            scintilla.Indentation.TabWidth = 4;
            // Margin 0 shows symbols and margin 1 shows line numbers. Margin 2 only gets a width
            // here, and the fold margin colours are set just after it.
            this.scintilla.Margins.Margin0.Width = 20;
            this.scintilla.Margins.Margin0.Type = MarginType.Symbol;
            this.scintilla.Margins.Margin1.Width = 25;
            this.scintilla.Margins.Margin1.Type = MarginType.Number;
            this.scintilla.Margins.Margin2.Width = 20;
            scintilla.Margins.FoldMarginColor = scintilla.BackColor;
            scintilla.Margins.FoldMarginHighlightColor = Color.Beige;

            scintilla.Caret.CurrentLineBackgroundColor = Color.FromArgb(255, 255, 200);   //设置选中行的背景色
            scintilla.Caret.HighlightCurrentLine = true;    //是否设置选中行
            scintilla.IsBraceMatching = true;
            // The xml lexer supplies the style numbers that the searches test, where style 9 marks
            // comments. It also supplies the fold levels that FindNextBrotherLine,
            // FindFirstChildLine and the MyTree builders walk.
            scintilla.ConfigurationManager.Language = "xml";
           
            scintilla.AutoComplete.AutoHide = true;            //是否自动隐藏自动补全
            scintilla.AutoComplete.CancelAtStart = true;
            scintilla.AutoComplete.AutomaticLengthEntered = true;  //开会自动补全输入
            scintilla.AutoComplete.DropRestOfWord = true;
            scintilla.AutoComplete.IsCaseSensitive = false;   //设置自动补全大小写是否敏感
            scintilla.AutoComplete.SingleLineAccept = true;  //当只是当前光标的时候直接选中

            scintilla.ContextMenuStrip = xmlContextMenuStrip;

            // The buffer is emptied after setup, so the first Undo cannot go back past the state
            // the editor starts in.
            this.scintilla.UndoRedo.EmptyUndoBuffer();
            // This is the handler that RemoveTextChangedEvent, AddTextChangedEvent and
            // tsmiSave_Click detach and reattach around programmatic text changes.
            scintilla.TextChanged += new EventHandler<EventArgs>(scintilla_TextChanged);
            scintilla.SelectionChanged += new EventHandler(scintilla_SelectionChanged);
            scintilla.MouseMove += new MouseEventHandler(scintilla_MouseMove);
            scintilla.MouseLeave += new EventHandler(scintilla_MouseLeave);
            scintilla.MouseClick += new MouseEventHandler(scintilla_MouseClick);
            this.xmlContextMenuStrip.Opening += new CancelEventHandler(xmlContextMenuStrip_Opening);
            this.scintilla.MouseDoubleClick += new MouseEventHandler(scintilla_MouseDoubleClick);

            // This is called last, so a font saved in the application config replaces the designer
            // font.
            GetFontFromAppConfig();
            
        }

        void scintilla_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A left double-click hides the balloon in the same way as a single left click.
            if (e.Button == MouseButtons.Left)
            {              
                scintilla_MouseLeave(null, null);
            }
        }

        //添加新增公式
        public void AutoCompAddNewAddFuncKeyWords()
        {
            try
            {
                // Nothing changes while the global XmlKeywords table is empty. Otherwise the list
                // is cleared before AddNewAddXmlKeyWords refills it, so repeated calls do not
                // stack up duplicate entries. Any exception is swallowed.
                if (DesignView.Util.Strings.XmlKeywords.Count > 0)
                {
                    if (this.autoComplementList.Items.Count > 0)
                        autoComplementList.Items.Clear();

                    autoComplementList.AddNewAddXmlKeyWords();
                }
            }
            catch (Exception)
            {
                ;
            }
        }

        private void GetFontFromAppConfig()
        {
            // OpenExeConfiguration with None opens the application's own config file, which is the
            // same file SaveFont4AppConfig writes.
            Configuration appCfg = System.Configuration.ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            if (appCfg==null || appCfg.AppSettings==null || appCfg.AppSettings.Settings["XMLEditorFont"]==null)  
            {
                return;
            }
            string xmlEditorFontStr = appCfg.AppSettings.Settings["XMLEditorFont"].Value;
            if (xmlEditorFontStr != null)
            {
                string[] xmlEditorFontArray = xmlEditorFontStr.Split(';');
                if (xmlEditorFontArray.Length ==2)
                {
                    this.scintilla.UseFont = true;
                    // The setting has the form "family;size", for example "Verdana;10". It is
                    // ignored unless the split gives exactly two parts, and float.Parse uses the
                    // current culture.
                    Font fontChanged = new Font(xmlEditorFontArray[0], float.Parse( xmlEditorFontArray[1]));
                    this.scintilla.Font = fontChanged;
                }
            }
        }

        private void SaveFont4AppConfig(Font font4Save)
        {
            String fontNameToWrite = font4Save.FontFamily.Name;
            // The value is written in the same "family;size" form that GetFontFromAppConfig reads
            // back.
            fontNameToWrite = fontNameToWrite + ";" + font4Save.Size.ToString();

            Configuration cfa = System.Configuration.ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // The key is removed before it is added, because Add would throw on an existing key.
            cfa.AppSettings.Settings.Remove("XMLEditorFont");
            cfa.AppSettings.Settings.Add("XMLEditorFont", fontNameToWrite);
            // Save with Modified writes only the changed settings. RefreshSection drops the cached
            // appSettings section, so later reads through ConfigurationManager see the new value.
            cfa.Save(ConfigurationSaveMode.Modified);
            System.Configuration.ConfigurationManager.RefreshSection("appSettings");
        }

        private void xmlContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            // The enabled states are read from the editor at the moment the menu opens, so they
            // match the current selection, clipboard and undo history.
            tsmiUndo.Enabled = CanUndo();
            tsmiRedo.Enabled = CanRedo();
            tsmiSave.Enabled = IsModified;

            tsmiCut.Enabled = CanCut();
            tsmiCopy.Enabled = CanCopy();
            tsmiPaste.Enabled = CanPaste();
            tsmiSelectAll.Enabled = CanSelectAll();


            try
            {
                // The main form's Edit menu is copied from the context menu, and Delete follows
                // the select-all state. Any exception here is ignored, so the context menu still
                // opens.
                MainForms.MainForm.Instance.UnDoMenuItem.Enabled = tsmiUndo.Enabled;
                MainForms.MainForm.Instance.RedoMenuItem.Enabled = tsmiRedo.Enabled;
                MainForms.MainForm.Instance.saveToolStripMenuItem.Enabled = tsmiSave.Enabled;
                MainForms.MainForm.Instance.CutMenuItem.Enabled = tsmiCut.Enabled;
                MainForms.MainForm.Instance.CopyMenuItem.Enabled = tsmiCopy.Enabled;
                MainForms.MainForm.Instance.PasteMenuItem.Enabled = tsmiPaste.Enabled;
                MainForms.MainForm.Instance.DelMenuItem.Enabled = tsmiSelectAll.Enabled;
                MainForms.MainForm.Instance.SelectAllMenuItem.Enabled = tsmiSelectAll.Enabled;
            }
            catch
            {
                ;
            }

        }
        public void SetToolButtonEnabled()
        {
            // Each chained assignment gives the toolbar button and the context-menu item the same
            // value.
            undoToolStripButton.Enabled = tsmiUndo.Enabled = CanUndo();
            redoToolStripButton.Enabled = tsmiRedo.Enabled = CanRedo();
            saveToolStripButton.Enabled = tsmiSave.Enabled = IsModified;


            tsmiCut.Enabled = tsbtnCut.Enabled = CanCut();
            tsmiCopy.Enabled = tsbtnCopy.Enabled = CanCopy();
            tsmiPaste.Enabled = tsbtnPaste.Enabled = CanPaste();
            tsmiSelectAll.Enabled = tsbtnSelectAll.Enabled = CanSelectAll();
            // Escape, which clears the selection, is enabled only while text is selected.
            tsmiEscape.Enabled = tsbtnEscape.Enabled = CanCopy();

            try
            {
                MainForms.MainForm.Instance.UnDoMenuItem.Enabled = tsmiUndo.Enabled;
                MainForms.MainForm.Instance.RedoMenuItem.Enabled = tsmiRedo.Enabled;
                MainForms.MainForm.Instance.saveToolStripMenuItem.Enabled = tsmiSave.Enabled;
                MainForms.MainForm.Instance.CutMenuItem.Enabled = tsmiCut.Enabled;
                MainForms.MainForm.Instance.CopyMenuItem.Enabled = tsmiCopy.Enabled;
                MainForms.MainForm.Instance.PasteMenuItem.Enabled = tsmiPaste.Enabled;
                MainForms.MainForm.Instance.DelMenuItem.Enabled = tsmiSelectAll.Enabled;
                MainForms.MainForm.Instance.SelectAllMenuItem.Enabled = tsmiSelectAll.Enabled;
                // Find, Replace and Go to line are always enabled while this editor sets the main
                // menu.
                MainForms.MainForm.Instance.FindMenuItem.Enabled = true;
                MainForms.MainForm.Instance.ReplaceMenuItem.Enabled = true;
                MainForms.MainForm.Instance.GotoLineMenuItem.Enabled = true;
            }
            catch
            {
                ;
            }
        }
        private void scintilla_SelectionChanged(object sender, EventArgs e)
        {
            // updateCopyPaste copies the context menu's current cut, copy and paste states to the
            // main form. SetToolButtonEnabled then recomputes every state and writes the final
            // values everywhere.
            updateCopyPaste();
            SetToolButtonEnabled();
        }
        public void RemoveTextChangedEvent()
        {
            // A new delegate for the same method and target compares equal, so this removes the
            // handler attached in InitXmlEditor. Calls must pair with AddTextChangedEvent, because
            // each add attaches one more handler and each change would then be handled once per
            // copy.
            scintilla.TextChanged -= new EventHandler<EventArgs>(scintilla_TextChanged);
        }
        public void AddTextChangedEvent()
        {
            scintilla.TextChanged += new EventHandler<EventArgs>(scintilla_TextChanged);
        }
        private void scintilla_TextChanged(object sender, EventArgs e)
        {
            //增加支持新增工作空间
            if (MainForm.Instance.isopenfromxml == 1)//新增工作空间
            {
                // While the main form's isopenfromxml is 1, text changes never mark the document
                // as modified or as manually changed.
                IsModified = false;
                m_IsUserManulChangeText = false;
            }
            else
            {
                updateUndoRedo();
                IsModified = true;
    
                // Outside that case every change marks the document modified. It also counts as
                // manual only when a key press, cut or paste came less than 800 ms earlier.
                if (IsUserJustPressKeyDown())
                {
                    m_IsUserManulChangeText = true;
                    // Clearing m_IsKeyDown uses up the key press, so a later change needs a new
                    // key press before it counts as manual.
                    m_IsKeyDown = false;
                }
            }
        }

        /// <summary>
        /// Set by RecordUserManualChangeText and used up by the first text change that sees it
        /// inside the 800 ms window.
        /// </summary>
        private bool m_IsKeyDown = false;
        private bool m_IsUserManulChangeText = false;

        //鼠标移动事件
        private void scintilla_MouseMove(object sender, MouseEventArgs e)
        {

        }
        private void scintilla_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                scintilla_MouseLeave(null, null);
            }
        }
        private void scintilla_MouseLeave(object sender, EventArgs e)
        {
            balloon.Disappear();
        }

        private bool IsUserJustPressKeyDown()
        {
            // Example: a key press followed by a change 300 ms later returns true. A change 900 ms
            // later returns false and leaves m_IsKeyDown set.
            if (m_IsKeyDown)
            {
                // A text change counts as a manual edit only when it follows a key press within
                // 800 ms. Changes made by code outside that window leave m_IsUserManulChangeText
                // unchanged.
                if ((DateTime.Now - m_KeyDownTime).TotalMilliseconds < 800)
                {
                    return true;
                }
            }
            return false;
        }
        private void updateCopyPaste()
        {
            
            // The toolbar buttons are recomputed here, while the main-form items are copied from
            // the context menu's current states.
            tsbtnCut.Enabled = CanCut();
            tsbtnCopy.Enabled = CanCopy();
            tsbtnPaste.Enabled = CanPaste();
            try
            {
                MainForms.MainForm.Instance.CutMenuItem.Enabled = tsmiCut.Enabled;
                MainForms.MainForm.Instance.CopyMenuItem.Enabled = tsmiCopy.Enabled;
                MainForms.MainForm.Instance.PasteMenuItem.Enabled = tsmiPaste.Enabled;
            }
            catch
            {
                ;
            }
        }
        private void updateUndoRedo()
        {
            // Runs on every text change outside the new-workspace case, before IsModified is set
            // for that change.
            undoToolStripButton.Enabled = CanUndo();
            redoToolStripButton.Enabled = CanRedo();
            saveToolStripButton.Enabled = IsModified;
            tsbtnSelectAll.Enabled = CanSelectAll();
            try
            {
                MainForms.MainForm.Instance.UnDoMenuItem.Enabled = undoToolStripButton.Enabled;
                MainForms.MainForm.Instance.RedoMenuItem.Enabled = redoToolStripButton.Enabled;
                MainForms.MainForm.Instance.saveToolStripMenuItem.Enabled = saveToolStripButton.Enabled;
                MainForms.MainForm.Instance.SelectAllMenuItem.Enabled = tsbtnSelectAll.Enabled;
            }
            catch
            {
                ;
            }
        }

        public void SearchNode(TreeNode searchedTreeNode)
        {
            if (searchedTreeNode == null)
                return;

            // The dialog runs on a background thread, so it does not keep the process alive, and
            // its ShowDialog blocks only that thread while the search runs here.
            Thread showProgressDialogThread = new Thread(ShowSearchingNodeDialog);
            showProgressDialogThread.IsBackground = true;
            showProgressDialogThread.Start();
            // The sleep gives the dialog thread about half a second to create progressForm before
            // the search starts. The dialog is closed below only if it exists by then.
            Thread.Sleep(500);

            // The workspace that holds the node is located first, which leaves the caret on its
            // <workSpace> line. SearchNodeByXmlText starts from the caret, so matches in earlier
            // workspaces are passed over. If the ID is not found, the caret does not move.
            string searchedWorkSpaceIDValue = XmlHandler.GetInstance4XML().GetWorkSpaceIDFromTreeNode(searchedTreeNode);
            LocateWorkSpaceByWorkSpaceID(searchedWorkSpaceIDValue);
            SubSearchNode(searchedTreeNode);

            // The dialog is closed only if its thread has created it and it is not disposed.
            // progressForm is then set to null, so the next search creates a new one.
            if ((progressForm!=null)&&(!progressForm.IsDisposed))
            {
                progressForm.CloseForm();
                progressForm = null;
            }
        }

        private void SubSearchNode(TreeNode searchedTreeNode)
        {
            // A node that carries its own XmlNode is found by matching that node's formatted XML
            // in the text, and no tag-by-tag search follows.
            if ((searchedTreeNode is CustomTreeNode)
                && ((CustomTreeNode)searchedTreeNode).XmlObject != null
                && ((CustomTreeNode)searchedTreeNode).XmlObject.ObjectXmlNode != null)
            {   
                SearchNodeByXmlText(((CustomTreeNode)searchedTreeNode).XmlObject.ObjectXmlNode);
                return;
            }

            // Example: for Root, which carries an XmlObject, above A, with two children named B,
            // searching the second B pushes A and then Root. Popping queues "Root" and "A", then
            // "B" for the first B and "B" for the target. "Root" is dropped, and FindNext looks
            // for "<A", "<B" and "<B", ending on the second B.
            TreeNode aSearchNodeParent = null;

            Stack<TreeNode> nodeParentStack = new Stack<TreeNode>();
            aSearchNodeParent = searchedTreeNode.Parent;
            nodeParentStack.Push(aSearchNodeParent);

            // The climb needs some ancestor that is a CustomTreeNode with an XmlObject. Every node
            // passed on the way is pushed, and that ancestor is pushed last.
            while (!((aSearchNodeParent is CustomTreeNode)
                && ((CustomTreeNode)aSearchNodeParent).XmlObject != null))
            {
                aSearchNodeParent = aSearchNodeParent.Parent;
                nodeParentStack.Push(aSearchNodeParent);
            }

            // If the ancestor's ObjectXmlNode is null, SearchNodeByXmlText returns false without
            // moving the selection, and the tag search below starts from the current selection.
            SearchNodeByXmlText(((CustomTreeNode)aSearchNodeParent).XmlObject.ObjectXmlNode);                        
            
            // The stack pops from the nearest located ancestor down to the direct parent. At the
            // last parent, every earlier sibling with the same text is queued before the target,
            // so FindNext skips over those same-named siblings in order.
            while (nodeParentStack.Count > 0)
            {
                TreeNode currentNodeParent = nodeParentStack.Pop();
                m_searchQueue.Enqueue(currentNodeParent.Text);
                if (nodeParentStack.Count == 0)
                {
                    foreach (TreeNode brotherNode in currentNodeParent.Nodes)
                    {
                        if (brotherNode == searchedTreeNode)
                        {
                            m_searchQueue.Enqueue(searchedTreeNode.Text);
                            break;
                        }
                        else if ((brotherNode != searchedTreeNode) && (brotherNode.Text == searchedTreeNode.Text))
                        {
                            m_searchQueue.Enqueue(brotherNode.Text);
                        }
                    }
                }
            }

            // The first queued entry is the ancestor that SearchNodeByXmlText has already located,
            // so it is dropped before the tag-by-tag search begins.
            m_searchQueue.Dequeue();

            // WholeWord keeps "<abc" from matching inside "<abcd". Each FindNext continues from
            // the current selection, which is why the selection is moved after every hit.
            scintilla.FindReplace.Flags = ScintillaNet.SearchFlags.WholeWord;

            ScintillaNet.Range finedRange = null;
            do
            {
                while (m_searchQueue.Count > 0)
                {
                    string searchStr = m_searchQueue.Dequeue();
                    // The tree text goes through Tools.GetOriNodeText before "<" is added, so the
                    // search uses that form of the name.
                    searchStr = Tools.GetOriNodeText(searchStr);
                    searchStr = "<" + searchStr;
                    finedRange = scintilla.FindReplace.FindNext(searchStr);
                    // A tag that cannot be found ends the method at once, and the selection stays
                    // on the last hit.
                    if (finedRange == null)
                        return;

                    // The style of the match's last character decides whether the hit lies inside
                    // a comment.
                    byte currentStyle = scintilla.Styles.GetStyleAt(finedRange.End - 1);
                    // Style 9 is treated as comment text in the xml lexer. Matches that fall
                    // inside comments are skipped by searching on from the match.
                    while (currentStyle == 9)   //9为注释的样式
                    {
                        scintilla.Selection.Range = finedRange;
                        finedRange = scintilla.FindReplace.FindNext(searchStr);
                        currentStyle = scintilla.Styles.GetStyleAt(finedRange.End - 1);
                    }

                    scintilla.Selection.Range = finedRange;
                }
                // The do ... while (false) block runs exactly once. The last hit is selected again
                // and the queue emptied for the next search.
                if (finedRange != null)
                {
                    scintilla.Selection.Range = finedRange;
                }

                m_searchQueue.Clear();
            } while (false);
        }

        private void LocateWorkSpaceByWorkSpaceID(string workSpaceID)
        {
            //<workspaceID>0d16a27d-10b3-4417-8d90-5e35f0ff2957</workspaceID>
            scintilla.FindReplace.Flags = SearchFlags.RegExp;
            // The pattern allows whitespace and line breaks on either side of the ID inside
            // <workspaceID>. After a hit, the search goes back to the enclosing <workSpace>
            // opening line.
            string searchString4WorkSpaceID = "<workspaceID>[\\s\\r\\n]*" + workSpaceID + "[\\s\\r\\n]*</\\workspaceID";
            ScintillaNet.Range foundRange = null;
            // FindNext starts from the current selection. When it returns null the caret is left
            // as it was.
            foundRange = scintilla.FindReplace.FindNext(searchString4WorkSpaceID);
            if (foundRange != null)
            {
                // Goto puts the caret at the start of the ID line, so FindPrevious searches
                // backward from there for the enclosing <workSpace> tag.
                foundRange.StartingLine.Goto();

                // Subtracting the flag turns RegExp off for the literal "<workSpace>" search. This
                // assumes RegExp was set, which happens just above.
                scintilla.FindReplace.Flags -= SearchFlags.RegExp;
                searchString4WorkSpaceID = "<workSpace>";
                foundRange = scintilla.FindReplace.FindPrevious(searchString4WorkSpaceID);
                if (foundRange != null)
                {
                    foundRange.StartingLine.Goto();
                }
            }

        }

        /// <summary>
        /// Two ways of finding node are tried. First a MyTree chain is walked over the editor lines
        /// by fold level. Only if that walk reports a failure are queued tag searches run from the
        /// top of the text.
        /// </summary>
        private void SubSearchNode2(TreeNode node)
        {
            if (node == null)
            {
                return;
            }

            TreeNode treeRootNode = null;

            // A node that is no longer in a TreeView uses the first root of the shared
            // XmlTreeViewControl instead.
            if (node.TreeView == null)
            {
                treeRootNode = XmlTreeViewControl.TheInstance.XmlTreeView.Nodes[0];
            }
            else
            {
                treeRootNode = node.TreeView.Nodes[0];
            }

            notFoundInXMLText = false;
            // searchParent2 leaves its result in rootTreeNode. That result is a chain from the
            // top-level tree node down to node, where each level lists the siblings that come
            // before the path node.
            searchParent2(node, treeRootNode);
            if (rootTreeNode == null)  //如果找不到对应的xml值，打断循环，按原始方法定位节点！
            {
                notFoundInXMLText = true;
            }
            else //在xml文本中，搜索node的结构，不成功后用其他的方法定位寻找xml值
            {
                //从00类型的设置，开始查找搜索的节点
                Line workLine = scintilla.Lines[0];
                // Lines are scanned from the top for the first tag whose name equals the top
                // MyTree level, ignoring case. A text line named allWorkspaces is accepted for a
                // tree root named allworkspace.
                while (GetNodeName(workLine.Text).ToLower() != rootTreeNode.nodeName.ToLower()/*指00类型设置*/)
                {
                    //增加判断，xml文本中是allWorkspaces
                    if (GetNodeName(workLine.Text).ToLower() == "allworkspaces" && rootTreeNode.nodeName.ToLower() == "allworkspace")
                    {
                        break;
                    }
                    workLine = workLine.Next;
                }
                // travelXMLTextByMyTree selects the line when it finds it. When the fold walk runs
                // out of lines it sets notFoundInXMLText, which starts the fallback below.
                travelXMLTextByMyTree(rootTreeNode, workLine);//定位到元素中
            }

            if (notFoundInXMLText)
            {
                //---------老的定位节点的方式
                m_searchQueue.Clear();
                this.searchParent(node, treeRootNode);
                this.searchNodePath();
                this.scintilla.Selection.Start = 0;  //更换搜素条件时 将搜索位置定位到文本开始
                this.scintilla.Selection.Length = 0;                

                scintilla.FindReplace.Flags = SearchFlags.WholeWord;

                ScintillaNet.Range foundRange = null;
                while (m_searchQueue.Count > 0)
                {
                    string searchStr = "<" + m_searchQueue.Dequeue();
                    foundRange = scintilla.FindReplace.FindNext(searchStr);

                    byte currentStyle = scintilla.Styles.GetStyleAt(foundRange.End - 1);
                    while (currentStyle == 9)   //9为注释的样式
                    {
                        scintilla.Selection.Range = foundRange;
                        foundRange = scintilla.FindReplace.FindNext(searchStr);
                        currentStyle = scintilla.Styles.GetStyleAt(foundRange.End - 1);
                    }
                    scintilla.Selection.Range = foundRange;
                }

                if (foundRange!=null)
                {
                    scintilla.Selection.Range = foundRange;
                }
                
                m_searchQueue.Clear();
            }
        }

        /// <summary>
        /// 在xml文本中查找node节点的结构
        /// </summary>
        /// <param name="node">node of xmlnode</param>
        /// <returns>成功 true，失败 false</returns>
        public Boolean SearchNodeByXmlText(XmlNode xmlNode)
        {            
            if (xmlNode == null)
            {
                return false;
            }

            // The node is reformatted the same way as the editor text, so each line of its
            // OuterXml can be matched against consecutive editor lines.
            string xmlString = Tools.FormatXML(xmlNode.OuterXml);

            //split OuterXml into several components
            string[] xmlSringEls = xmlString.Split(m_splitStrs, StringSplitOptions.None);


            bool searchResult = false;
            // startPos and endSearchPos keep the caret position from before the selection is moved
            // to position 1, so the first attempt starts at the old caret. After
            // LocateWorkSpaceByWorkSpaceID, that is the workspace's opening line.
            int startPos = scintilla.CurrentPos;
            int endSearchPos = scintilla.CurrentPos;
            scintilla.Selection.Range = new ScintillaNet.Range(1, 1, scintilla);
            // Scanning resumes after each failed candidate: SubSearchXmlNode sets endSearchPos
            // past the mismatching line, or past TextLength when the first fragment is no longer
            // found, which ends the loop.
            while ((!searchResult) && (endSearchPos <= scintilla.TextLength))
            {
                startPos = endSearchPos;
               
                searchResult = SubSearchXmlNode(xmlSringEls, startPos, ref endSearchPos);
            }

            return searchResult;
        }

        /// <summary>
        /// 查找字符串 分隔符字符串
        /// </summary>
        /// <param name="findStrs">用来分隔duixiang</param>
        /// <param name="startPos">查找开始位置</param>
        /// <param name="endSearchPos">查找结束位置</param>
        /// <returns></returns>
        private Boolean SubSearchXmlNode(string[] xmlSringEls, int startPos, ref int endSearchPos)
        {
            Range finedRange = null;
            // Find searches the given position range directly, not from the selection, for the
            // node's first line with WholeWord set.
            finedRange = scintilla.FindReplace.Find(startPos, scintilla.TextLength, xmlSringEls[0], SearchFlags.WholeWord);
            if (finedRange == null)
            {
                endSearchPos = scintilla.TextLength + 1;
                return false;
            }

            scintilla.Selection.Range = finedRange;
            int lastSpot = finedRange.EndingLine.Number;
            for (int i = 1; i < xmlSringEls.Length; i++)
            {
                
                // Only the first 50 lines of the node are compared. A match on those lines is
                // accepted as found, which bounds the cost for large nodes.
                if (i == 50)
                {
                    return true;
                }

                // Fragment i is expected on the i-th line after the line where the first fragment
                // ends. Comparing trimmed text keeps indentation differences from breaking the
                // match.
                int textIndex = scintilla.Lines[lastSpot + i].Text.Trim().IndexOf(xmlSringEls[i].Trim());
                // The test is containment after trimming, not equality, so extra text on the
                // editor line still counts as a match.
                if (textIndex < 0)
                {
                    endSearchPos = scintilla.Lines[lastSpot + i].EndPosition;
                    return false;
                }
            }
            
            return true;
        }

        private void FindNextRange()
        {


        }

        private void searchParent(TreeNode node, TreeNode mainNode)
        {
            treeNodeStack.Push(node);
            // The recursion ends when node equals mainNode. mainNode must be node or one of its
            // ancestors, and because it is pushed last it sits on top of the stack.
            if (node.Equals(mainNode))
            {
                return;
            }
            this.searchParent(node.Parent, mainNode);

        }
        private void searchParent2(TreeNode node, TreeNode mainNode)
        {
            // Only the lowest level is built here. CreateSubTree2 wraps it in parent levels, and
            // the result is read from rootTreeNode.
            MyTree tree = new MyTree();
            tree.nodeName = node.Text;
            CreateSubTree2(node, tree);
        }

        /// <summary>
        /// Walking upward, this builds a MyTree chain in which each level lists, in document order,
        /// the siblings before the path node and then the path node itself. rootTreeNode ends as
        /// the top-most level.
        /// </summary>
        private void CreateSubTree2(TreeNode currentXMLViewTreeNode, MyTree currentTreeNode)//生成查找节点一支的子节点位于xml文本中的结构
        {
            MyTree tree = null;
            MyTree child = null;
            if (currentXMLViewTreeNode.Parent != null)//此处判断数当前xml子节点的是否已经到了最顶端，最顶端的xml节点为“00类型设置”
            {
                tree = new MyTree();
                tree.nodeName = currentXMLViewTreeNode.Parent.Text;//获取父节点名称，并且插入树控件中去
                tree.childs.Add(currentTreeNode);

                // Each level overwrites rootTreeNode, so when the recursion reaches a node without
                // a parent, rootTreeNode holds the highest level built.
                rootTreeNode = tree;
            }
            else
            {
                return;
            }

            // Example: for a parent P with children X, Y and Z, starting at Z, P's level first
            // holds [Z]. Y and X are then inserted at the front, giving [X, Y, Z]. X has no
            // previous node, so brotherTreeNode becomes P, whose Parent is not P. The loop ends
            // and the recursion continues from P, with this level as its child.
            TreeNode brotherTreeNode = null;
            if (currentXMLViewTreeNode.PrevNode != null)//如果父节点还存在兄弟节点
            {
                brotherTreeNode = currentXMLViewTreeNode.PrevNode;
            }
            else
            {
                brotherTreeNode = currentXMLViewTreeNode.Parent;
            }

            // Preceding siblings are collected until the walk leaves the parent's child list. At
            // that point brotherTreeNode has become the parent, which becomes the next level up.
            while (brotherTreeNode.Parent == currentXMLViewTreeNode.Parent)//找出其余的与node同级的兄弟节点，将其插入brotherTreeNode.nodeName下，直至父节点之前，不包含父节点
            {
                child = new MyTree();
                child.nodeName = brotherTreeNode.Text;
                tree.childs.Insert(0, child);
                if (brotherTreeNode.PrevNode != null)
                {
                    brotherTreeNode = brotherTreeNode.PrevNode;
                }
                else
                {
                    brotherTreeNode = brotherTreeNode.Parent;
                }
            }
            CreateSubTree2(brotherTreeNode, tree);//最底层的节点

        }
        /// <summary>
        /// This consumes treeNodeStack from the root down. At each level it queues the path node
        /// plus any same-named nodes that come before it, including ones nested in earlier
        /// siblings, so that sequential FindNext calls land on the right occurrence.
        /// </summary>
        private void searchNodePath()
        {
            TreeNode currentTreeNode = null;
            if (treeNodeStack.Count > 1)
            {
                currentTreeNode = treeNodeStack.Pop();
            }
            else
            {
                m_searchQueue.Enqueue(treeNodeStack.Pop().Text);
                return;
            }

            m_searchQueue.Enqueue(currentTreeNode.Text);

            // Example: with the stack Root, A, B and Root on top, "Root" is queued first. Among
            // Root's children, an earlier A that is not on the path is queued, and travelNode
            // queues any A nested under earlier children. On reaching the path's A the method
            // recurses and queues A, and then B, in the same way.
            foreach (TreeNode tn in currentTreeNode.Nodes)
            {
                if (tn.Text.Equals(treeNodeStack.Peek().Text))
                {
                    if (tn.Equals(treeNodeStack.Peek()))
                    {
                        searchNodePath();
                        break;
                    }
                    else
                    {
                        m_searchQueue.Enqueue(tn.Text);
                    }
                }

                if (tn.Nodes.Count > 0)
                {
                    travelNode(tn, treeNodeStack.Peek().Text);
                }
            }
        }

        private void travelNode(TreeNode parentNode, string parentNodeName)
        {
            // The walk is depth-first, visiting parents before their children, and queues every
            // descendant whose text equals the given name. parentNodeName holds that name.
            foreach (TreeNode tn in parentNode.Nodes)
            {
                if (tn.Text.Equals(parentNodeName))
                {
                    m_searchQueue.Enqueue(tn.Text);
                }
                if (tn.Nodes.Count > 0)
                {
                    travelNode(tn, parentNodeName);
                }
            }
        }
        #endregion

        #region 编辑菜单相关事件
        /// <summary>
        /// 剪切
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void tsmiCut_Click(object sender, EventArgs e)
        {

            scintilla.Clipboard.Cut();
            // Arms the 800 ms manual-edit window after the cut, so the next text change inside it
            // counts as manual. Paste below does the same.
            RecordUserManualChangeText();

        }
        /// <summary>
        /// 复制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void tsmiCopy_Click(object sender, EventArgs e)
        {
            scintilla.Clipboard.Copy();

        }
        /// <summary>
        /// 粘贴
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void tsmiPaste_Click(object sender, EventArgs e)
        {
            scintilla.Clipboard.Paste();
            RecordUserManualChangeText();
        }
        /// <summary>
        /// 查找
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void tsmiFind_Click(object sender, EventArgs e)
        {
            scintilla.FindReplace.ShowFind();

        }
        /// <summary>
        /// 查找下一个
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiFindNext_Click(object sender, EventArgs e)
        {
            scintilla.FindReplace.Window.FindNext();
        }
        /// <summary>
        /// 替换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void tsmiReplace_Click(object sender, EventArgs e)
        {
            scintilla.FindReplace.ShowReplace();
        }
        /// <summary>
        /// 全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void tsmiSelectAll_Click(object sender, EventArgs e)
        {
            scintilla.Selection.SelectAll();
        }
        #endregion

        #region 跳转到XML树
        private void tsmiToXMLTreeView_Click(object sender, EventArgs e)
        {
            // Both are reset, so a parent match or stop flag left by the previous jump is not
            // reused.
            lastParentFoundNode = null;
            endSearch = false;
            Line choosenLine = scintilla.Lines.Current;
            string strCurLine = scintilla.Lines.Current.Text;

            // On a closing-tag line, the fold parent, which is the opening line, is used instead.
            // Closing lines carry no usable node name.
            if (IsXmlEndNode(strCurLine))
            {
                strCurLine = scintilla.Lines.Current.FoldParent.Text;
                choosenLine = scintilla.Lines.Current.FoldParent;
            }

            try
            {
                // Builds the MyTree chain from the chosen line up to its <workSpace> element and
                // leaves it in rootTreeNode. The workspace ID is attached only when the climb
                // reached <workSpace>.
                this.CreateWorkSpaceSubTreeFromXMLText(choosenLine);

                // The MyTree built from the text is matched only against the workspace whose ID
                // equals the workSpaceID read from the text. An empty ID matches nothing.
                foreach (WorkSpacePart workSpacePart in XmlHandler.GetInstance4XML().WorkSpacePartDic.Values)
                {
                    if (string.IsNullOrEmpty(this.rootTreeNode.workSpaceIDValue))
                    { 
                    }
                    else if ( this.rootTreeNode.workSpaceIDValue.ToLower() == workSpacePart.WorkSpaceID.ToLower() )//如果相等，则遍历取得的子树
                    {
                        // Each workspace whose ID matches, compared ignoring case, is walked. Once
                        // a walk reaches the target it sets endSearch, and the method returns.
                        this.travelXMLTreeViewByMyTree(rootTreeNode , workSpacePart.ObjectTreeNode);
                    }

                    if (endSearch)
                    {
                        return;
                    }
                }

                // If no exact match ended the search, the tree view falls back to the deepest
                // parent that did match.
                if (!endSearch)
                {
                    endSearch = true;
                    // lastParentFoundNode is null when nothing matched. LocateXMLTreeViewNode then
                    // only collapses the tree and leaves no node selected.
                    BeginInvoke(new LocateXMLTreeViewNodeDelegate(LocateXMLTreeViewNode), new object[] { lastParentFoundNode });//如果还没有结束搜索，则定位到最后找到的父节点
                }
            }
            catch (Exception exp)
            {
                // On any failure the tree still moves to the deepest parent found so far, the
                // exception is logged, and its message is shown in a balloon.
                BeginInvoke(new LocateXMLTreeViewNodeDelegate(LocateXMLTreeViewNode), new object[] { lastParentFoundNode });
                log.Error(exp);
                MainForms.MainForm.Instance.ShowBalloonTip("定位到XML树时出现误差！" + exp.Message);
            }
        }

        /// <summary>
        /// A line counts as an end node when it holds only closing tags. A line with no tags at all
        /// also returns true, so blank or text-only lines are treated like closing lines.
        /// </summary>
        private bool IsXmlEndNode(string currentLineText)
        {
            currentLineText = currentLineText.Trim();

            // Example: "</a></b>" is reduced to nothing and returns true. In "<a>x</a>" only
            // "</a>" is removed, and the remaining "<a>x" still holds a tag, so the method returns
            // false. Replace removes every copy of the matched text, not only the first.
            Regex rNode1 = new Regex(@"(</.+?>)", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            while (rNode1.IsMatch(currentLineText))        //处理子节点
            {
                Match m = rNode1.Match(currentLineText);
                currentLineText = currentLineText.Replace(m.Value, "");
                currentLineText = currentLineText.Trim();

                if (currentLineText == "")
                {
                    return true;
                }
            }
                Regex rNode2 = new Regex(@"(<.+?>)", RegexOptions.IgnoreCase | RegexOptions.Compiled);
                //剩下的是开始节点
                if (rNode2.IsMatch(currentLineText))
                {
                    return false;
                }

                return true;
            
        }

        /// <summary>
        /// 遍历子树，如果找不到，就返回上一次父节点的位置;若查找到结果，则直接定位到该节点
        /// </summary>
        /// <param name="tn">treeNodeXMLText为从xml文本取得的子树，tn为与之相。 </param>
        private void travelXMLTreeViewByMyTree(MyTree treeNodeXMLText, TreeNode tn)//treeNodeXMLText）->tn
        {
            int j = 0;
            int i = 0;

            // A level matches when its name equals the tree node's text after
            // Tools.GetOriNodeText, ignoring case. A mismatch ends this branch without setting
            // endSearch.
            if (( treeNodeXMLText.nodeName.ToLower() == Tools.GetOriNodeText(tn.Text).ToLower() ))
            {

                if (treeNodeXMLText.childs.Count == 0)//如果子节点数量为0，则直接定位节点
                {
                    endSearch = true;
                    // The tree view is updated through BeginInvoke, so the selection changes after
                    // the current handler returns.
                    BeginInvoke(new LocateXMLTreeViewNodeDelegate(LocateXMLTreeViewNode), new object[] { tn });
                    return;
                }
                else
                {

                    // This is recorded before descending, so a walk that stops lower down leaves
                    // the deepest matched parent for the fallback in tsmiToXMLTreeView_Click.
                    lastParentFoundNode = tn;
                    // j advances only on a name match, so the tree children are walked in order
                    // against the MyTree children. The walk recurses only into the last child,
                    // which is the path node.
                    for (i=0; i < treeNodeXMLText.childs.Count; i++) 
                    {
                        // Example: for MyTree children [X, X, Y] against tree children X, X, Y, i
                        // equal to 0 and 1 match Nodes[0] and Nodes[1]. i equal to 2, the last
                        // child, matches Nodes[2] and is descended into, so same-named siblings
                        // are told apart by position.
                        if (Tools.IsEqualNodeName(tn.Nodes[j].Text , treeNodeXMLText.childs[i].nodeName))
                        {
                            if (i == treeNodeXMLText.childs.Count - 1)
                            {
                                travelXMLTreeViewByMyTree(treeNodeXMLText.childs[i], tn.Nodes[j]);
                            }
                            j++;
                        }
                    }
                        
                }
            }
            return;

        }

        /// <summary>
        /// This mirrors travelXMLTreeViewByMyTree over editor lines. Fold levels find the first
        /// child and the next sibling, and a missing line sets notFoundInXMLText so the caller
        /// falls back to queue-based search.
        /// </summary>
        private void travelXMLTextByMyTree(MyTree treeNodeXMLTreeView, Line workLine)
        {
          
            int i = 0;
            if (GetNodeName(workLine.Text).ToLower() == treeNodeXMLTreeView.nodeName.ToLower() ||
                (GetNodeName(workLine.Text).ToLower() == "allworkspaces" &&
                    rootTreeNode.nodeName.ToLower() == "allworkspace"))//检索到属于这一元素
            {

                // A level with no children is the target, so its whole line is selected and the
                // editor focused.
                if (treeNodeXMLTreeView.childs.Count == 0)//如果子节点数量为0，则直接定位节点
                {                  
                    scintilla.Selection.Range = workLine.Range;
                    scintilla.Focus();
                    return;
                }
                else
                {                    
                    workLine = FindFirstChildLine(workLine);//寻缝子树的属性
                    // Example: for MyTree children [a, c] under lines a, b and c, line a matches
                    // and the walk moves to b. b is not c, so the walk moves to c while i stays on
                    // c. c then matches as the last child and the walk descends into it.
                    for (i=0;i<treeNodeXMLTreeView.childs.Count;i++) 
                    {
                        if (GetNodeName (workLine.Text).ToLower ()== treeNodeXMLTreeView.childs[i].nodeName.ToLower ())
                        {
                            if (i == treeNodeXMLTreeView.childs.Count - 1)
                            {
                                travelXMLTextByMyTree(treeNodeXMLTreeView.childs[i], workLine); //此处不能使用 i++ 代码会出问题
                            }
                             
                        }
                        else
                        {
                            workLine = FindNextBrotherLine(workLine);
                            if (workLine == null)
                            {
                                notFoundInXMLText = true;
                                return;
                            }
                            // i-- holds the same expected child while the walk moves to the next
                            // sibling line. Siblings that are not on the path are skipped without
                            // consuming a MyTree child.
                            i--;
                            continue;
                        }

                        workLine = FindNextBrotherLine(workLine);
                        if (workLine == null)
                        {
                            notFoundInXMLText = true;
                            return;
                        }
                    }
                }
            }
            return;
        }

        private Line FindNextBrotherLine(Line workLine)//寻找workLine同级的下一个兄弟节点
        {
            Line oriWorkLine = workLine;
            // A sibling is the next line at the same fold level. Lines inside a nested element are
            // skipped by advancing until the level returns to the original one.
            if (workLine.Next.FoldLevel == workLine.FoldLevel)
            {
                workLine = workLine.Next;
            }
            else
            {
                //此处需要找到兄弟的开始节点
                while (workLine.Next.FoldLevel != oriWorkLine.FoldLevel)
                {
                    // Reaching the last line while still inside a nested element returns null,
                    // which the callers treat as not found.
                    if (workLine.Next.Number >= scintilla.Lines.Count)
                    {
                        return null;
                    }
                    workLine = workLine.Next;
                }
                workLine = workLine.Next;
            }
            if (workLine.Number >= scintilla.Lines.Count)
            {
                return null;
            }

            return workLine;
        }

        private Line FindFirstChildLine(Line workLine)//寻找workLine的第1个子节点
        {
            Line oriWorkLine = workLine;
            // Lines at workLine's own fold level are skipped. The first following line with a
            // different level is returned as the first child.
            while (workLine.Next.FoldLevel == oriWorkLine.FoldLevel)
            {
                if (workLine.Next.Number >= scintilla.Lines.Count)
                {
                    break;
                }

                workLine = workLine.Next;
            }
            return workLine.Next;
        }


        private Range GetCurrentNode()//此方法好像已经没有任何用途了
        {
            Range findRange = null;

            Line choosenLine = scintilla.Lines.Current;
            string strCurLine = scintilla.Lines.Current.Text;
            // A line that starts with "</" is replaced by its fold parent, which is the opening
            // line of that element.
            if (strCurLine.Trim().IndexOf("</") == 0)
            {
                strCurLine = scintilla.Lines.Current.FoldParent.Text;
                choosenLine = scintilla.Lines.Current.FoldParent;
            }

            int beginIndex = strCurLine.IndexOf("<");     //获取节点头部位置
            int endIndex = 0;
            if (beginIndex >= 0)
            {
                // Example: on "<Item id='1'>", "<" is at 0 and the first space is at 5, so "<Item"
                // is selected. When no space comes before ">", the selection runs up to ">".
                if (strCurLine.IndexOf(" ") >= 0 && strCurLine.IndexOf(" ") < strCurLine.IndexOf(">"))
                {
                    endIndex = strCurLine.IndexOf(" ");
                }
                else
                {
                    endIndex = strCurLine.IndexOf(">");
                }

                scintilla.Selection.Start = choosenLine.Range.Start + beginIndex;
                scintilla.Selection.End = scintilla.Selection.Start + (endIndex - beginIndex);

                findRange = scintilla.Selection.Range;
            }
            else
            {
                MainForms.MainForm.Instance.ShowBalloonTip("提示", "无法定位节点,请选择正确的节点名");
                return null;
            }

            // After the name is selected, the MyTree chain for the line is built into
            // rootTreeNode.
            CreateTreeFromXMLText(choosenLine);

            return findRange;

        }

        private void CreateTreeFromXMLText(Line startPosLine)
        {
            MyTree tree = null;
            tree = new MyTree();
            tree.nodeName = GetNodeName(startPosLine.Text);
            // CreateSubTree climbs to a line with no fold parent and leaves the top level in
            // rootTreeNode.
            CreateSubTree(startPosLine, tree);

        }

        private void CreateWorkSpaceSubTreeFromXMLText(Line startPosLine)
        {
            MyTree tree = null;

            tree = new MyTree();
            tree.nodeName = GetNodeName(startPosLine.Text);
            CreateSubTree4WorkSpace(startPosLine, tree);
        }

        private void CreateSubTree4WorkSpace(Line currentLine, MyTree currentTreeNode)
        {
            MyTree tree = null;
            MyTree child = null;
            // The climb stops at the <workSpace> element. The workSpaceID collected among the
            // siblings on the way is then stored on the root.
            if ((currentLine.FoldParent != null) && (GetNodeName(currentLine.Text).ToLower() != "workSpace".ToLower()))
            {
                
                tree = new MyTree();
                tree.nodeName = GetNodeName(currentLine.FoldParent.Text);
                tree.childs.Add(currentTreeNode);

                rootTreeNode = tree;
            }
            else//最顶层
            {
                // The climb stops either at a line with no fold parent or at the <workSpace> line.
                // Only the <workSpace> case copies the collected ID onto rootTreeNode.
                if (GetNodeName(currentLine.Text).ToLower() == "workSpace".ToLower())
                {
                    rootTreeNode.workSpaceIDValue = m_workSpaceIDValue;
                }
                
                return;
            }
            // Example: under <workSpace> with the lines <workspaceID>abc</workspaceID>,
            // <name>n</name> and <items>, starting at <items>, the level named workSpace gets
            // [workspaceID, name, items]. "abc" is stored in m_workSpaceIDValue, and the recursion
            // on the <workSpace> line copies it into rootTreeNode.workSpaceIDValue.
            Line brotherLine = currentLine.Previous;
            // Closing-tag lines have no fold level of their own, so the level is taken from their
            // opening line. brotherLine is moved to that opening line.
            int workLineFolerLevel = GetWorkLineFolerLevel(ref brotherLine);//xml文本中结束节点没有折叠等级，所有要确定找到节点结束符号的折叠等级
            while (workLineFolerLevel == currentLine.FoldLevel)
            {
                child = new MyTree();
                child.nodeName = GetNodeName(brotherLine.Text);
                if (child.nodeName.ToLower() == "workSpaceID".ToLower())
                {
                    m_workSpaceIDValue = GetNodeText(brotherLine.Text);
                }
                tree.childs.Insert(0, child);

                brotherLine = brotherLine.Previous;
                workLineFolerLevel = GetWorkLineFolerLevel(ref brotherLine);
            }
            CreateSubTree4WorkSpace(brotherLine, tree);

        }
        private void CreateSubTree(Line currentLine, MyTree currentTreeNode)//生成查找节点一支的子节点位于xml文本中的结构
        {
            MyTree tree = null;
            MyTree child = null;
            if (currentLine.FoldParent != null)
            {
                tree = new MyTree();
                tree.nodeName = GetNodeName(currentLine.FoldParent.Text);
                tree.childs.Add(currentTreeNode);

                rootTreeNode = tree;
            }
            else
            {
                return;
            }
       
            Line brotherLine = currentLine.Previous;
            int workLineFolerLevel = GetWorkLineFolerLevel(ref brotherLine);//xml文本中结束节点没有折叠等级，所有要确定找到节点结束符号的折叠等级
            // Siblings are collected while the line reached has the same fold level as
            // currentLine. A different level means the parent line has been reached, and the
            // recursion continues from there.
            while (workLineFolerLevel == currentLine.FoldLevel)
            {
                child = new MyTree();
                child.nodeName = GetNodeName(brotherLine.Text);
                tree.childs.Insert(0, child);
              
                brotherLine = brotherLine.Previous;
                workLineFolerLevel = GetWorkLineFolerLevel(ref brotherLine);
            }
            CreateSubTree(brotherLine, tree);

        }

        private int GetWorkLineFolerLevel(ref Line workLine)
        {
            // The closing line is swapped for its opening line through ref, so the caller's next
            // Previous step jumps over the whole element's contents.
            if (IsXmlEndNode(workLine.Text))
            {
                workLine = workLine.FoldParent;
            }
            return workLine.FoldLevel;

        }

        //节点文本中会带有附文(类似<!---- ->)，需先去除附文再获取节点名称
        private string GetNodeName(string currentLineText)
        {
            string strText = "";
            currentLineText = currentLineText.Trim();
            if (currentLineText == "")
            {
                return "";
            }

            //删除文本中的附文
            Regex rNode = new Regex(@"(<!--.+?->)", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            // Example: "<!-- c --><Item>" loses the comment and yields "Item". A closing line
            // "</Item>" yields "/Item", so closing lines do not match opening names.
            while (rNode.IsMatch(currentLineText))
            {
                Match m = rNode.Match(currentLineText);
                currentLineText = currentLineText.Replace(m.Value, "");
                currentLineText = currentLineText.Trim();

                if (currentLineText == "")
                {
                    return "";
                }
            }


            // IndexOf("<") + 1 is never negative, so the else branch below is never reached. A
            // line without "<" makes the name start at index 0.
            int textIndex = currentLineText.IndexOf("<") + 1;
            int textIndex2 = 0;

            // Example: for "<Item id=\"1\">" the start is 1 and the end is 5, the first space
            // before ">", which gives "Item".
            if (textIndex >= 0)
            {
                if (currentLineText.IndexOf(" ") >= 0 && currentLineText.IndexOf(" ") < currentLineText.IndexOf(">"))
                {
                    textIndex2 = currentLineText.IndexOf(" ");
                }
                else
                {
                    textIndex2 = currentLineText.IndexOf(">");

                }

                if (textIndex2 - textIndex < 0)
                {
                    strText = "";
                }
                else
                {
                    strText = currentLineText.Substring(textIndex, textIndex2 - textIndex);
                }
            }
            else
            {
                MainForms.MainForm.Instance.ShowBalloonTip("提示", "无法定位节点,请选择正确的节点名");
                return "";
            }

            return strText;
        }
        //去除节点标签，得到节点的文本值
        private string GetNodeText(string nodeOriText)
        {
            nodeOriText = nodeOriText.Trim();
            string result = nodeOriText;

            // Example: "<workspaceID>abc</workspaceID>" loses both tags and returns "abc". An
            // empty remainder returns an empty string without a message. A remainder that still
            // holds a "<" with no closing ">" shows a balloon and also returns an empty string.
            Regex rNode = new Regex(@"(<.+?>)", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            while (rNode.IsMatch(result))
            {
                Match m = rNode.Match(result);
                result = result.Replace(m.Value, "");
                result = result.Trim();

                if (result == "")
                {
                    return "";
                }
            }
            if (result.IndexOf("<") < 0 && result.Length > 0)
            {
                return result;
            }

            MainForms.MainForm.Instance.ShowBalloonTip("提示", "无法定位节点,请选择正确的节点名");
            return "";
        }

        /// <summary>
        /// This runs on a background thread and shows a modal dialog owned by that thread.
        /// progressForm is static, so it is shared by all instances of the editor.
        /// </summary>
        private void ShowSearchingNodeDialog()
        {
            progressForm = new DesignView.Dialogs.SearchingNodeDialog();
            // ShowDialog blocks this background thread until SearchNode closes the form.
            progressForm.ShowDialog();
        }



        /// <summary>
        /// 尝试产生从根节点到子节点的结构
        /// </summary>
        /// <param name="node">查找到的node节点</param>
        private void travelTreeNode(TreeNode tn)
        {
            //判断节点是否存在
            if (endSearch)
            {
                return;
            }
            // Names are compared ignoring case. After a match the walk still enters the children,
            // and each recursive call returns at once once endSearch has been set.
            if (tn.Text.ToUpper() == searchText.ToUpper())
            {
                SearchNodeFromXMLTreeView(tn);

            }
            if (tn.Nodes.Count > 0)
            {
                foreach (TreeNode newTn in tn.Nodes)
                {
                    travelTreeNode(newTn);
                }
            }
        }

        public void SearchNodeFromXMLTreeView(TreeNode node)
        {
            ScintillaNet.Range foundRange = null;

            // The selection is reset to the top first. The sibling branch then moves it to the
            // previous hit instead.
            this.scintilla.Selection.Start = 0;//更换搜素条件时 将搜索文本默认定为源文本开头处
            this.scintilla.Selection.Length = 0;
            this.scintilla.FindReplace.Flags = SearchFlags.WholeWord;

            // When the previous search hit a sibling of the same parent, the search continues from
            // the previous range. Otherwise it rebuilds the full path from the root.
            if ((pervSearchNode != null) && (pervSearchRange != null) && (pervSearchNode.Parent != null) && (node.Parent != null) && pervSearchNode.Parent.Equals(node.Parent))
            {
                scintilla.Selection.Range = pervSearchRange;
                // Continuing from the last hit lets a single FindNext find the next sibling under
                // the same parent.
                foundRange = scintilla.FindReplace.FindNext("<" + node.Text);
                if (foundRange == null)
                {
                    MainForms.MainForm.Instance.ShowBalloonTip("提示", "无法定位节点");
                    endSearch = true;
                    return;
                }
                scintilla.Selection.Range = foundRange;
                pervSearchNode = node;
                pervSearchRange = foundRange;

                // The search stops when the hit equals searchRange. The tree view then selects,
                // focuses and fully expands node.
                if (searchRange.Equals(foundRange))
                {
                    endSearch = true;

                    MainForms.MainForm.xmlTreeViewControl.XmlTreeView.SelectedNode = node;
                    MainForms.MainForm.xmlTreeViewControl.XmlTreeView.Focus();
                    MainForms.MainForm.xmlTreeViewControl.XmlTreeView.SelectedNode.ExpandAll();
                }
                
            }
            else
            {
                // Otherwise the whole path from the first root of the node's TreeView is rebuilt
                // and searched tag by tag. A missing tag shows a balloon and ends the search.
                TreeNode treeRootNode = node.TreeView.Nodes[0];
                searchParent(node, treeRootNode);
                searchNodePath();

                while (m_searchQueue.Count > 0)
                {
                    foundRange = scintilla.FindReplace.FindNext("<" + m_searchQueue.Dequeue());
                    if (foundRange == null)
                    {
                        MainForms.MainForm.Instance.ShowBalloonTip("提示", "无法定位节点");
                        endSearch = true;
                        return;
                    }
                    scintilla.Selection.Range = foundRange;
                }

                if (foundRange != null)
                {
                    scintilla.Selection.Range = foundRange;
                }
                m_searchQueue.Clear();

                pervSearchNode = node;
                pervSearchRange = foundRange;

                if (searchRange.Equals(foundRange))
                {
                    endSearch = true;

                    MainForms.MainForm.xmlTreeViewControl.XmlTreeView.SelectedNode = node;
                    MainForms.MainForm.xmlTreeViewControl.XmlTreeView.Focus();
                    MainForms.MainForm.xmlTreeViewControl.XmlTreeView.SelectedNode.ExpandAll();
                }
            }

        }
        /// <summary>
        /// 能否撤销
        /// </summary>
        /// <returns></returns>
        public bool CanUndo()
        {
            return (this.scintilla.UndoRedo.CanUndo);

        }
        /// <summary>
        /// 能否恢复
        /// </summary>
        /// <returns></returns>
        public bool CanRedo()
        {
            return (this.scintilla.UndoRedo.CanRedo);

        }
        /// <summary>
        /// 能否剪切
        /// </summary>
        /// <returns></returns>
        public bool CanCut()
        {
            return this.scintilla.Selection.Length > 0;
        }
        /// <summary>
        /// 能否复制
        /// </summary>
        /// <returns></returns>
        public bool CanCopy()
        {
            return (this.scintilla.Selection.Length > 0);

        }
        /// <summary>
        /// 能否粘贴
        /// </summary>
        /// <returns></returns>
        public bool CanPaste()
        {
            return (this.scintilla.Clipboard.CanPaste);

        }
        /// <summary>
        /// 能否全选
        /// </summary>
        /// <returns></returns>
        public bool CanSelectAll()
        {

            if (scintilla.Text == null)
            {
                // Any non-null text, including an empty one, allows Select All.
                return false;
            }

            return true;
        }
        #endregion

        private void XmlEditorMdiForm_Activated(object sender, EventArgs e)
        {

            // Activation recomputes every toolbar, context-menu and main-menu state from the
            // editor.
            updatetoolStripButtonMenu();


        }

        private void tsbCheck_Click(object sender, EventArgs e)
        {
            // Passing true makes Check also report success in a balloon.
            Check(true);
        }

        private void tsbtnEscape_Click(object sender, EventArgs e)
        {
            scintilla.Selection.SelectNone();
        }



        #region 工具条事件处理项目:重做 撤销 保存 返回
        //主菜单文件->撤销
        /// <summary>
        /// 撤销
        /// </summary>
        public override void OnUndo()
        {

            scintilla.UndoRedo.Undo();


        }
        //主菜单文件->重做
        /// <summary>
        /// 重做
        /// </summary>
        public override void OnRedo()
        {
            scintilla.UndoRedo.Redo();

        }
        #endregion
        /// <summary>
        /// 文本中的 selected 重新赋值
        /// </summary>
        public void LoadXml()
        {
            // The flag is set before the text is assigned, so the reload counts as a manual change
            // for listeners.
            m_IsUserManulChangeText = true;
            // Assigning the text raises TextChanged while the handler is attached, which marks the
            // document modified unless the main form's isopenfromxml is 1.
            scintilla.Text = Tools.FormatXML(XmlHandler.GetInstance4XML().XmlDoc.OuterXml);
            // Clearing needReLoad stops OnActive from loading the same text again.
            needReLoad = false;
            if (autoComplementList == null)
                autoComplementList = new AutoComplementList();

            if (!scintilla.Controls.Contains(autoComplementList))
            {
                // Keyword loading is deferred through the main form's message queue. The list is
                // added to the editor only once, so the OnWordAdded handler is not attached twice.
                MainForms.MainForm.Instance.BeginInvoke(new AutoCompAddNewAddFuncKeyWordsDelegate(AutoCompAddNewAddFuncKeyWords));
                autoComplementList.OnWordAdded += new AutoComplementList.AddWord(autoComplementList_OnWordAdded);      //使自动补全添加快捷键响应
                scintilla.Controls.Add(autoComplementList);
            }
        }

        /// <summary>
        /// 用xmleditcontrol中编辑好的xml文本替换sm中的xmlhandler,并刷新sm,xmltreeviewcontrol, xmlstructurecontrol中的数据
        /// 以及将xml中关键字的值，状态，可见性等更新到输入输出面板
        /// </summary>
        /// <param name="isChangeToSm"></param>
        public void refreshXmlTreeAndSM(string workSpaceOrFormID, bool isChangeToSm)
        {
            //重置内容
            
            refreshXmlTreeAndSMDelegate refresh = new refreshXmlTreeAndSMDelegate(refreshXmlTreeAndSMInThread);
            if (this.IsHandleCreated)
            {
                // The refresh is marshalled through BeginInvoke so it runs on the UI thread after
                // the current event finishes. If the handle is not created yet, the refresh is
                // silently skipped.
                this.BeginInvoke(refresh, new object[] { workSpaceOrFormID, isChangeToSm });
            }
        }

        private void refreshXmlTreeAndSMInThread(string selWorkSpaceOrFormID, bool isChangeToSm)
        {
            //用xmleditcontrol中编辑好的xml文本替换sm中的xmlhandler
            MainForms.MainForm.Instance.xmlEditorControl.IsUserManulChangeText = true;
            // The text comes from XmlHandler's document, not from the editor. tsmiSave_Click
            // copies the editor text into that document before it queues this refresh.
            string resultXMLText = StrategyStudio.Common.CommonFunction.FormattingXmlText(XmlHandler.GetInstance4XML().XmlDoc.OuterXml);
            // The order matters here. The handler is cleared and the text is reloaded before any
            // of the trees or the SM control are rebuilt, because they all read from the reloaded
            // handler.
            XmlHandler.GetInstance4XML().ClearXmlHandler();
            MainForms.MainForm.Instance.tabControlEditorControlDic.Clear();//清空XML编辑器位置对应的SMMainForm
            XmlHandler.GetInstance4XML().CurrentXMLTXT = resultXMLText;
            XmlHandler.GetInstance4XML().XmlDoc.InnerXml = resultXMLText;
            XmlHandler.GetInstance4XML().ReLoadFromText();

            // When switching to the SM view, TextChanged is detached around the text replacement
            // so the reload is not recorded as a modification. It is reattached further down,
            // after the dependent views are reloaded.
            if (isChangeToSm)
            {
                MainForms.MainForm.Instance.CurrentXmlEditorControl.RemoveTextChangedEvent();
            }

            // The text goes to the main form's CurrentXmlEditorControl, while the flags and the SM
            // reload use MainForm.Instance.xmlEditorControl. Both are looked up on the main form
            // rather than taken from this.
            MainForms.MainForm.Instance.CurrentXmlEditorControl.scintilla.Text = resultXMLText;

            //用xmleditcontrol中的xml文本刷新xmltreeview
            ((XmlTreeViewControl)MainForms.MainForm.Instance.xmlTreeViewContent.Control).ReSet();
            ((XmlTreeViewControl)MainForms.MainForm.Instance.xmlTreeViewContent.Control).LoadTreeNode();
            //用xmleditcontrol中的xml文本刷新xmlstructtreeview
            ((XMLStuctureTreeControl)MainForms.MainForm.Instance.xmlStuctureTreeContent.Control).ReSet();
            ((XMLStuctureTreeControl)MainForms.MainForm.Instance.xmlStuctureTreeContent.Control).LoadTreeNode();
            //用xmleditcontrol中的xml文本刷新sm
            MainForms.MainForm.Instance.xmlEditorControl.sMMainFormControl.ClearUI();
            // The SM control is cleared and then reloaded from the handler filled above.
            MainForms.MainForm.Instance.xmlEditorControl.sMMainFormControl.Reload();

            if (isChangeToSm)
            {
                MainForms.MainForm.Instance.CurrentXmlEditorControl.AddTextChangedEvent();
            }

            // The manual-change flag raised at the start is lowered only after all views are
            // reloaded.
            MainForms.MainForm.Instance.xmlEditorControl.IsUserManulChangeText = false;

            // The short sleep followed by DoEvents lets pending UI messages drain before key field
            // values are written into the grids. Dropping it makes the grid show stale values
            // right after a button press.
            Thread.Sleep(3);     //休息下，不然，刚按了个按钮，马上新建一个线程，马上向datagridview写入数据，会导致datagridview显示的值不对
            System.Windows.Forms.Application.DoEvents();
            ((XmlTreeViewControl)MainForms.MainForm.Instance.xmlTreeViewContent.Control).SetXMLObjKeyFieldValue();


            if (isChangeToSm)
            {
                foreach (Crownwood.DotNetMagic.Controls.TabPage tp in MainForms.MainForm.Instance.tabControl.TabPages)
                {
                    if (tp.Control is SplitterEditorControl)
                    {
                        // The loop stops right after the removal, so enumeration does not continue
                        // over the changed collection. Only the first splitter tab is removed and
                        // disposed.
                        MainForms.MainForm.Instance.tabControl.TabPages.Remove(tp);
                        //关闭界面子窗口
                        if (tp.Control != null && !tp.Control.IsDisposed)
                        {
                            tp.Control.Dispose();
                        }
                        tp.Dispose();
                        break;
                    }
                }

                // Pending messages are processed before the SM tab is selected. Every tab hosting
                // an SMMainFormControl gets Selected set.
                Application.DoEvents();
                //show SmMainControl
                foreach (Crownwood.DotNetMagic.Controls.TabPage tp in MainForms.MainForm.Instance.tabControl.TabPages)
                {
                    if (tp.Control is SMMainFormControl)
                    {
                        tp.Selected = true;
                    }
                }
            }
        }

        //自动补全添加快捷键响应
        private void autoComplementList_OnWordAdded(object sender, AutoComplementList.AddWordEventArgs e)
        {
            // Picking a word in the list replays Enter through the key handler, which inserts the
            // word.
            this.scintilla_KeyDown(this.scintilla, new KeyEventArgs(Keys.Enter));
        }

        /// <summary>
        /// 根据xmleditorcontrl的当前状态,更新工具条的显示状态
        /// </summary>
        public void updatetoolStripButtonMenu()
        {
            bool visible = false;
            undoToolStripButton.Enabled = tsmiUndo.Enabled = CanUndo();
            redoToolStripButton.Enabled = tsmiRedo.Enabled = CanRedo();
            saveToolStripButton.Enabled = tsmiSave.Enabled = IsModified;
            tsbtnCut.Enabled = tsmiCut.Enabled = CanCut();
            tsbtnCopy.Enabled = tsmiCopy.Enabled = CanCopy();
            tsbtnPaste.Enabled = tsmiPaste.Enabled = CanPaste();
            tsbtnSelectAll.Enabled = tsmiSelectAll.Enabled = CanSelectAll();

            // Each toolbar group is visible only when GetSysConfigItemValue returns "1" for its
            // key under System/MenuItemVisible.
            if (Tools.GetSysConfigItemValue("System/MenuItemVisible", "EditSet", "1") == "1")
            {
                visible = true;
            }
            
            SetEditSetToolBarVisible(visible);

            visible = false;
            if (Tools.GetSysConfigItemValue("System/MenuItemVisible", "FileSet", "1") == "1")
            {
                visible = true;
            }
            SetFileSetToolBarVisible(visible);

            try
            {
                MainForms.MainForm.Instance.UnDoMenuItem.Enabled = tsmiUndo.Enabled;
                MainForms.MainForm.Instance.RedoMenuItem.Enabled = tsmiRedo.Enabled;
                MainForms.MainForm.Instance.saveToolStripMenuItem.Enabled = tsmiSave.Enabled;
                MainForms.MainForm.Instance.CutMenuItem.Enabled = tsmiCut.Enabled;
                MainForms.MainForm.Instance.CopyMenuItem.Enabled = tsmiCopy.Enabled;
                MainForms.MainForm.Instance.PasteMenuItem.Enabled = tsmiPaste.Enabled;
                MainForms.MainForm.Instance.DelMenuItem.Enabled = tsmiSelectAll.Enabled;
                MainForms.MainForm.Instance.SelectAllMenuItem.Enabled = tsmiSelectAll.Enabled;
                MainForms.MainForm.Instance.FindMenuItem.Enabled = true;
                MainForms.MainForm.Instance.ReplaceMenuItem.Enabled = true;
                MainForms.MainForm.Instance.GotoLineMenuItem.Enabled = true;
            }
            catch
            {
                ;
            }
        }
        /// <summary>
        /// 设置编辑设置工具条可见性
        /// </summary>
        /// <param name="invalue"></param>
        public void SetEditSetToolBarVisible(bool invalue)
        {
            // The edit group covers undo, redo, cut, copy and paste. Select All is not affected.
            this.undoToolStripButton.Visible = invalue;
            this.redoToolStripButton.Visible = invalue;
            this.tsbtnCut.Visible = invalue;
            this.tsbtnCopy.Visible = invalue;
            this.tsbtnPaste.Visible = invalue;
        }
        /// <summary>
        /// 设置文件设置工具条可见性
        /// </summary>
        /// <param name="invalue"></param>
        public void SetFileSetToolBarVisible(bool invalue)
        {
            this.saveToolStripButton.Visible = invalue;

        }
        /// <summary>
        /// 清空
        /// </summary>
        public override void ReSet()
        {
            //清除这个控件
            base.ReSet(); //清空基类的缓存.
            scintilla.Text = string.Empty;
            // Emptying the undo buffer after clearing stops Undo from bringing the previous
            // document back.
            scintilla.UndoRedo.EmptyUndoBuffer();
            updatetoolStripButtonMenu();
            // IsModified is reset last, because assigning the text above can set it through
            // TextChanged.
            IsModified = false;
        }



        /// <summary>
        /// 取XML文本
        /// </summary>
        /// <returns></returns>
        public string GetXml()
        {
            return scintilla.Text;
        }

        /// <summary>
        /// 检查XML文本语法
        /// </summary>
        public bool Check(bool showMessageBox)
        {
            try
            {
                // The whole text is parsed into m_xmldoc, replacing its previous content. Any
                // exception, such as an XmlException for malformed text, is shown in a balloon and
                // logged, and the method returns false.
                m_xmldoc.LoadXml(scintilla.Text);
                
                if (showMessageBox)
                {
                    MainForms.MainForm.Instance.ShowBalloonTip("语法检查", "没有语法错误!");
                }
                return true;
            }
            catch (Exception exc)
            {
                MainForms.MainForm.Instance.ShowBalloonTip("语法检查", exc.Message);
                log.Info("Syntax check", exc);
                return false;
            }
        }
        //主工具栏中main中的reuse按钮
        public void tsbReuse_Click(object sender, EventArgs e)
        {
            sMMainFormControl.ClearUI();
           
            // The SM view is cleared before the main form's ReUseXml runs with this editor.
            MainForms.MainForm.Instance.ReUseXml(this);
        }
        public void tsmiSaveClick()
        {
            tsmiSave_Click(null, null);
        }
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void tsmiSave_Click(object sender, EventArgs e)
        {
            //记录当前光标位置
            int pos = scintilla.NativeInterface.GetCurrentPos();
            // A save is refused while the text is not well-formed XML. Check(false) shows the
            // parse error in a balloon.
            if (!this.Check(false))
            {
                return;
            }

            foreach (Crownwood.DotNetMagic.Controls.TabPage tp in MainForms.MainForm.Instance.tabControl.TabPages)
            {
                if (tp.Control is SplitterEditorControl || tp.Control is ControlsEditorControl ||
                    tp.Control is TableEditorControl || tp.Control is GraphEditorControl ||
                    tp.Control is TabControlEditorControl || tp.Control is TreeEditorControl)
                {
                    // Designer tabs hold the document's objects, which a reload from the text
                    // (below) would replace: with one open, the document is saved as it is, what was
                    // typed here merged into it node by node (the main window's
                    // xmlEditorControl_SaveChange). tsmiSaveClick passes a null sender and skips this.
                    if (sender != null)
                    {
                        base.OnSave(this, e);
                        return;
                    }
                }
            }

            // TextChanged is detached while the saved text is written back into the editor.
            // Otherwise the programmatic reload would mark the document modified again and count
            // as a user edit.
            this.scintilla.TextChanged -= this.scintilla_TextChanged;

            // The editor text is formatted once, and the same string goes into XmlHandler, back
            // into the editor and into the file, so all three hold the same text.
            string currentXml = StrategyStudio.Common.CommonFunction.FormattingXmlText(this.GetXml());
            XmlHandler.GetInstance4XML().CurrentXMLTXT = currentXml;
            XmlHandler.GetInstance4XML().XmlDoc.InnerXml = currentXml;
            XmlHandler.GetInstance4XML().ReLoadFromText();  //存储之前需要重新创建XML文本相关的WorkSpace

            this.scintilla.Text = currentXml;
            // UpdateXMLHandlerByXMLEditor is called with null after the handler has been reloaded
            // from the text.
            MainForms.MainForm.Instance.UpdateXMLHandlerByXMLEditor(null);
           
            // refreshXmlTreeAndSM only queues the refresh, with isChangeToSm false. The DoEvents
            // below processes pending messages, which can run that refresh while TextChanged is
            // still detached here.
            refreshXmlTreeAndSM(XmlHandler.GetInstance4XML().WorkSpacePart.WorkSpaceID, false);

            System.Windows.Forms.Application.DoEvents();

            if (this.xmlFileName != null)
            {
                // UTF8 encoding writes a byte order mark, and false overwrites the file.
                StreamWriter sw = new StreamWriter(this.xmlFileName, false, Encoding.UTF8);  // 1.解决XML文件第1行无内容的情况 2.解决中文问题
                // WriteLine ends the file with a line break after the XML.
                sw.WriteLine(currentXml);
                sw.Close();
            }
            IsModified = false;


            // The handler is reattached only after IsModified is reset. Reattaching it earlier
            // would let the reload above flip IsModified back to true.
            this.scintilla.TextChanged += this.scintilla_TextChanged;

            //把光标恢复为保存之前的位置
            if (pos > 0)
            {
                // The caret is restored only for positions above 0, because a reload moves it.
                scintilla.CurrentPos = pos;
            }
            this.scintilla.Focus();
        }

        public override void OnSave(object sender, System.EventArgs e)
        {
            // Saving is abandoned when the main form's CheckFilePath returns false.
            if (!MainForm.Instance.CheckFilePath())
            {
                return;
            }
            tsmiSave_Click(sender, e);
        }

        public override void OnActive()
        {
            base.OnActive();
            // The property grid is loaded with a null object for this control. The XML is reloaded
            // only when NeedReLoad was set.
            MainForms.MainForm.propertyGridControl.LoadObject(null, this);

            if (needReLoad)
            {
                LoadXml();
            }

        }
        public void SelectLastRow()
        {
            // Selects the whole last line, using the line count minus one as its index.
            scintilla.Selection.Range = scintilla.Lines[scintilla.Lines.Count - 1].Range;

        }
        public bool NeedReLoad { get => needReLoad; set => needReLoad = value; }
        private bool needReLoad = false;

        /// <summary>
        /// 定位到XMLTreeView的树中
        /// </summary>
        /// <param name="node"></param>
        private void LocateXMLTreeViewNode(TreeNode node)
        {
            MainForms.MainForm.Instance.xmlTreeViewContent.BringToFront();
            MainForms.MainForm.xmlTreeViewControl.XmlTreeView.Focus();
            // The tree is collapsed first, so only the path to the selected node is left open. A
            // null node leaves nothing selected.
            MainForms.MainForm.xmlTreeViewControl.XmlTreeView.CollapseAll();
            MainForms.MainForm.xmlTreeViewControl.XmlTreeView.SelectedNode = node;
            if (node != null)
            {
                MainForms.MainForm.xmlTreeViewControl.XmlTreeView.SelectedNode.Expand();
            }
        }

        private void tsbSetFont_Click(object sender, EventArgs e)
        {
            FontDialog fontDialog = new FontDialog();
            fontDialog.Font = this.scintilla.Font;
            DialogResult result = fontDialog.ShowDialog();
            // 如果确定则改变字体
            if (result == DialogResult.OK)
            {
                // UseFont is switched on along with the font, as GetFontFromAppConfig does.
                scintilla.UseFont = true;
                this.scintilla.Font = fontDialog.Font;
            }
            fontDialog.Dispose();
            // The font is saved even when the dialog is cancelled, in which case the current font
            // is simply rewritten.
            SaveFont4AppConfig(this.scintilla.Font);
        }

        private void zoomOut_Click(object sender, EventArgs e)
        {
            this.scintilla.Commands.Execute(BindableCommand.ZoomOut);
        }

        private void zoomIn_Click(object sender, EventArgs e)
        {
            this.scintilla.Commands.Execute(BindableCommand.ZoomIn);
        }

        private void zoom_Click(object sender, EventArgs e)
        {
            this.scintilla.Commands.Execute(BindableCommand.ZoomDefault);
        }

        private void uncomment_Click(object sender, EventArgs e)
        {
            this.scintilla.Commands.Execute(BindableCommand.LineUncomment);
        }

        private void comment_Click(object sender, EventArgs e)
        {
            this.scintilla.Commands.Execute(BindableCommand.LineComment);
        }

        //在编辑器中按下一个键
        private void scintilla_KeyDown(object sender, KeyEventArgs e)
        {
            Scintilla s = sender as Scintilla;
            // Set only when a list item matches the typed word, and it decides at the end whether
            // the list is shown or hidden.
            bool showFlag = false; //是否需要显示自动补全列表

            // Every key press arms the manual-edit window first, including keys that the handler
            // then handles itself.
            RecordUserManualChangeText();//检验是手动修改之后，才会弹出待提示的对应节点，否则什么都不输出

            String completeWord = string.Empty;

            // KeyDown fires before the character is inserted, so this is the line as it was before
            // the key.
            string curLineText = s.Lines.Current.Text;
            // Shift with the comma key gives "<" on a US layout. Its column is stored and the rest
            // of the handler is skipped.
            if (e.Shift && e.KeyCode == Keys.Oemcomma)//判断是否按"<"键
            {
                _isPressLefKey = true;
                _startColumn = getCurrentColumn();
                e.Handled = true;
                return;
            }
            else if (e.Shift && e.KeyCode == Keys.OemPeriod && _isPressLefKey)//判断是否按">"键
            {
                _endColumn = getCurrentColumn();
                // Example: on "    <Item", "<" was typed at column 4 and ">" comes at column 9, so
                // _lastword is "Item" and "></Item>" is offered. The caret is then set to j + 1,
                // one past the position held when ">" was pressed.
                int  j = s.NativeInterface.GetCurrentPos();
                _isPressLefKey = false;
               

               //获取当前行左右键间的关键字
               if (curLineText != String.Empty && (_startColumn < _endColumn))
               {
                   // Tabs are expanded to four spaces so the string index lines up with the column
                   // numbers, which count a tab by its width. The word is the text strictly
                   // between "<" and ">".
                   _lastword = curLineText.Replace("\t", "    ").Substring(_startColumn + 1, _endColumn - _startColumn - 1);
               }
               else
               {
                   _lastword = "";
               }

                //fixbug:自动补全多于一个时的情况下，补全有问题
               if(_lastword==String.Empty)
                   return;


                //默认>字后的显示补全，显示如下：_lastword + "</"
                //存在以下两种情况
                //1. "<"后的第一个词含有"/"或"?" 2."<"和">"字假中间有空格
                completeWord = string.Format("></{0}>", _lastword);//父节点+当前闭合节点
                // Declarations and closing tags ("?" or "/") get only ">", with no closing tag.
                // When the tag has attributes, only the element name before the first space is
                // used for the closing tag.
                if (_lastword.Contains("/") || _lastword.Contains("?"))
                {
                    //解决了当按下“>”后，头部输入“<”也会存在自动补全，导致在没有任何字母的情况下会一直自动锁定当前值的bug
                    completeWord = ">";//头部自动补充标签的情况下
                }
                // A word with a space, such as a tag with attributes, gives a closing tag built
                // from the part before the first space. This check comes last, so it decides
                // completeWord whenever it applies.
                if (_lastword.Contains(" "))
                {
                    //lastword结果可能比如是rrr r rr，自动补全的时候自动匹配"</"+第1个子串存在
                    completeWord = string.Format("></{0}>", System.Text.RegularExpressions.Regex.Split(_lastword, " ")[0]);
                }


               s.AutoComplete.SingleLineAccept = true;
               // Show is given 0 as the length already typed and completeWord as its only entry.
               s.AutoComplete.Show(0, completeWord); //使用Scintilla的自动补全，这样会与自己实现的版本冲突

               s.CurrentPos = j + 1;
                
            }
            else if (e.Shift && e.KeyCode == Keys.OemQuestion)//默认'>'字后面自动补全"</"的显示
            {
                // Shift with the slash key gives "?". The word typed since "<" is captured the
                // same way as for ">".
                _endColumn = getCurrentColumn();
               if (curLineText != String.Empty && (_startColumn < _endColumn))
               {
                   _lastword = curLineText.Replace("\t", "    ").Substring(_startColumn + 1, _endColumn - _startColumn - 1);
               }
               else
               {
                   _lastword = "";
               }

               // Typing "?" right after "<" inserts "??>". _isFirstQuestion then lets KeyPress
               // swallow the typed "?" so it is not doubled.
               if (!_lastword.Contains("?") && _isPressLefKey && curLineText.Contains("<"))
               {
                   // Example: pressing "?" right after "<" inserts "??>" at the caret and moves
                   // the current position one place further. KeyPress then drops the typed "?", so
                   // the tag reads "<??>".
                   _isFirstQuestion = true;
                   completeWord = "??>";
                   s.NativeInterface.InsertText(s.CurrentPos, completeWord);
                   s.NativeInterface.SetCurrentPos(s.CurrentPos+1);
               }
               else
               {
                   _isFirstQuestion = false;
               }

               e.Handled = true;
            }

            if (e.Control)
            {
                // Ctrl combinations stop here, after the tag handling and after the manual-edit
                // window has been armed.
                return;
            }

            switch (e.KeyCode)
            {
                case Keys.Down:
                    #region "down key"

                    // Up and Down move the visible list's selection and are marked handled, so the
                    // caret does not move while the list is open.
                    if (autoComplementList.Visible)
                    {
                        // The selection moves one item down and stops at the last item. The
                        // workspace chooser below is handled the same way.
                        if (autoComplementList.SelectedIndex < autoComplementList.Items.Count - 1 && autoComplementList.Visible)
                        {
                            autoComplementList.SelectedItem = autoComplementList.Items[autoComplementList.SelectedIndex + 1];
                        }
                        if (autoComplementList.Visible)
                        {
                            e.Handled = true;
                        }
                    }
                    if (autoCompLuaEditWorkSpace != null && !autoCompLuaEditWorkSpace.IsDisposed)
                    {
                        if (autoCompLuaEditWorkSpace.Visible)
                        {
                            if (autoCompLuaEditWorkSpace.SelectedIndex < autoCompLuaEditWorkSpace.Items.Count - 1 && autoCompLuaEditWorkSpace.Visible)
                            {
                                autoCompLuaEditWorkSpace.SelectedItem = autoCompLuaEditWorkSpace.Items[autoCompLuaEditWorkSpace.SelectedIndex + 1];
                            }

                            if (autoCompLuaEditWorkSpace.Visible)
                            {
                                e.Handled = true;
                            }

                        }
                    }
                    #endregion
                    return;
                case Keys.Up:
                    #region "up"
                    if (autoComplementList.Visible)
                    {
                        // Up moves the selection one item up and stops at the first item.
                        if ((autoComplementList.SelectedIndex - 1) >= 0 && autoComplementList.Visible)
                        {
                            autoComplementList.SelectedItem = autoComplementList.Items[autoComplementList.SelectedIndex - 1];
                        }
                        if (autoComplementList.Visible)
                        {
                            e.Handled = true;
                        }
                    }

                    if (autoCompLuaEditWorkSpace != null && !autoCompLuaEditWorkSpace.IsDisposed)
                    {
                        if (autoCompLuaEditWorkSpace.Visible)
                        {
                            if ((autoCompLuaEditWorkSpace.SelectedIndex - 1) >= 0 && autoCompLuaEditWorkSpace.Visible)
                            {
                                autoCompLuaEditWorkSpace.SelectedItem = autoCompLuaEditWorkSpace.Items[autoCompLuaEditWorkSpace.SelectedIndex - 1];
                            }
                            if (autoCompLuaEditWorkSpace.Visible)
                            {
                                e.Handled = true;
                            }
                        }
                    }
                    #endregion
                    return;

                case Keys.Delete:
                    #region "删除键"
                    {
                        tip.Disappear();
                        return;
                    }
                #endregion
                case Keys.Escape:
                    #region "处理取消指定的补全键"
                    autoComplementList.Disappear();
                    if (autoCompLuaEditWorkSpace != null && !autoCompLuaEditWorkSpace.IsDisposed)
                    {
                        autoCompLuaEditWorkSpace.Disappear();
                    }
                    tip.Disappear();
                    
                    return;
                #endregion
                case Keys.Insert:
                    #region "Insert"
                    // Insert, Tab and Enter act on the completion lists. Enter hides the tip
                    // first.
                    keyprocInsert(s, e);
                    return;
                #endregion
                case Keys.Tab:
                    #region "Tab"
                    keyprocTabOrEnter(s, e);
                    return;
                #endregion
                case Keys.Enter:
                    #region "Enter"
                    tip.Disappear();
                    keyprocTabOrEnter(s, e);
                    return;
                #endregion
                case Keys.Back:
                    #region "Back"
                    {
                        
                        // Backspace hides the list and the tip instead of filtering the list
                        // again.
                        autoComplementList.Disappear();
                        tip.Disappear();
                        return;
                    }
                #endregion
            }
            // IndexOf looks for the lower-cased key name inside charList, so single letter keys
            // match. The other keys listed stand for punctuation characters.
            if (!string.IsNullOrEmpty(e.KeyCode.ToString().ToLower()))
            {
                // The keys OemPeriod, OemMinus, D9, D0 and Oemcomma are treated as ".", "-" or "_", "(", ")" and
                // ",". Letters come through charList.
                if (charList.IndexOf(e.KeyCode.ToString().ToLower()) != -1 || e.KeyValue == (int)Keys.OemPeriod || e.KeyValue == (int)Keys.OemMinus || e.KeyValue == (int)Keys.D9 || e.KeyValue == (int)Keys.D0 || e.KeyValue == (int)Keys.Oemcomma)
                {

                    //获取该控件的当前行列
                    int position = s.NativeInterface.GetCurrentPos();

                    string strChar = string.Empty;
                    if (e.KeyValue == (int)Keys.OemPeriod)//说明按下 . 键
                    {
                        strChar = ".";
                    }
                    else if (e.KeyValue == (int)Keys.OemMinus)//按下 - 或 _ 键
                    {
                        // KeyData's text includes "Shift" when that modifier is held, which picks
                        // "_" over "-".
                        if (e.KeyData.ToString().Contains("Shift"))
                        {
                            strChar = "_";
                        }
                        else
                        {
                            strChar = "-";
                        }
                    }
                    else if (e.KeyValue == (int)Keys.D9)
                    {
                        if (e.KeyData.ToString().Contains("Shift"))//说明按下 ( 键
                        {
                            strChar = "(";
                        }
                        else
                        {
                            // A plain 9 is an ordinary digit, so the handler ends without a list
                            // or a tip.
                            return;
                        }
                    }
                    //存在输入')'的时候会加载弹出对话框的情况出现
                    else if (e.KeyValue == (int)Keys.D0)
                    { 
                        if (e.KeyData.ToString().Contains("Shift"))//说明按下 )键
                        {
                            strChar = ")";
                            tip.Disappear();
                        }
                        // Every D0 key ends the handler here. Shift+0, which is ")", also hides
                        // the tip.
                        return;
                    }
                    else if (e.KeyValue == (int)Keys.Oemcomma)
                    {
                        // KeyData equal to "Oemcomma" means no modifier was held. Comma with a
                        // modifier ends the handler.
                        if (e.KeyData.ToString() == "Oemcomma") //说明按下 , 键
                        {
                            strChar = ",";
                        }
                        else
                        {
                            return;
                        }

                    }
                    else
                    {
                        // Letters are taken lower-cased, and the list is matched ignoring case
                        // further down.
                        strChar = e.KeyCode.ToString().ToLower();
                    }

                    //获取当前输入的字母
                    String strWord = s.GetWordFromPosition(position).Trim() + strChar;
                    int currentPos = s.NativeInterface.GetCurrentPos();

                    string leftBracketExp = string.Empty; //保留左括号之前赋值表达式的值
                    try
                    {
                        int currentLineInCurrentPos = s.NativeInterface.LineFromPosition(currentPos);
                        int nTabWidth = s.NativeInterface.GetTabWidth();
                        String strTabWidth = string.Empty;
                        strTabWidth = strTabWidth.PadLeft(nTabWidth, ' ');

                        // The typed character is appended and tabs are widened to the tab width,
                        // so string indexes line up with GetColumn, which counts a tab by its
                        // width.
                        string oriLineText4CurrentPos = (s.Lines.Current.Text.Replace("\r\n", "") + strChar).Replace("\t", strTabWidth);
                        int currentColumnInCurrentPos = s.NativeInterface.GetColumn(currentPos);
                        // The line is cut at the caret column plus one, so only the text up to the
                        // typed character is examined.
                        oriLineText4CurrentPos = oriLineText4CurrentPos.Substring(0, currentColumnInCurrentPos + 1);

                        if (oriLineText4CurrentPos.Contains("="))
                        {
                            // Example: with the caret at the end of "x = f(a" and "," typed, the
                            // cut text is "x = f(a," and the part after "=" is " f(a,". strWord
                            // becomes "f" and leftBracketExp becomes "f(a,".
                            string[] tmpStrs = oriLineText4CurrentPos.Trim().Split('=');
                            oriLineText4CurrentPos = tmpStrs[tmpStrs.Length - 1];
                        }
                        if (oriLineText4CurrentPos.Contains("("))
                        {
                            //将括号算作关键词
                            String[] oriTextSliceOnLeftBrackets =
                                System.Text.RegularExpressions.Regex.Split(oriLineText4CurrentPos, "[(]+");
                            // Splitting "a = f(x" on "(" gives ["a = f","x"]. The element second
                            // from the end, "f", is the function whose tip is shown.
                            strWord = oriTextSliceOnLeftBrackets[oriTextSliceOnLeftBrackets.Length-2].Trim();
                            leftBracketExp = oriLineText4CurrentPos.Trim();
                        }
                        else if (oriLineText4CurrentPos.Contains("."))
                        {
                            // Without "(", a dotted expression such as "obj.na" is used whole as
                            // the word to match.
                            leftBracketExp = oriLineText4CurrentPos;
                            strWord = leftBracketExp;
                        }
                        else
                        {
                            leftBracketExp = strWord;
                        }
                        if (!string.IsNullOrEmpty(leftBracketExp))
                        {
                            // The tip path runs only inside a call or when "," is typed. Typing
                            // "." there ends the handler with neither a tip nor a list.
                            if (leftBracketExp.Contains("(") || strChar == ",")
                            {
                                if (strChar != ".")
                                {
                                    String xmlContent = string.Empty;
                                    string description = string.Empty;
                                    string format = string.Empty;
                                    string sample = string.Empty;
                                    string funeMorphyStr = string.Empty;
                                    string category = string.Empty;

                                    string paramsExpect2LeftBracket = string.Empty;
                                    string paramName = string.Empty;
                                    string paramDescription = string.Empty;
                                    string paramType = string.Empty;
                                    string paramDefault = string.Empty;
                                    if (string.IsNullOrEmpty(leftBracketExp))
                                    {
                                        leftBracketExp = strWord;
                                    }
                                    int currentParamNum = 0;
                                    int paramsCount = 0;
                                    //没有输入参数和括号的情况
                                    if (strWord.Contains("("))
                                    {
                                        strWord =
                                            leftBracketExp.Substring(0,
                                                                     leftBracketExp.IndexOf('('))
                                                .Trim((char[])null);
                                    }
                                    // The function's description is looked up by its bare name,
                                    // first in Keywords and then in NewFuncKeyWords.
                                    if (DesignView.Util.Strings.Keywords.ContainsKey(strWord))
                                    {
                                        xmlContent =
                                            DesignView.Util.Strings.Keywords[strWord].ToString();
                                    }
                                    if (string.IsNullOrEmpty(xmlContent))
                                    {
                                        if (DesignView.Util.Strings.NewFuncKeyWords.ContainsKey(strWord))
                                        {
                                            xmlContent =
                                                DesignView.Util.Strings.NewFuncKeyWords[strWord].ToString();
                                        }
                                    }
                                    //如果输入文本不为空，则解析xml文本，和后续提示
                                    if (!string.IsNullOrEmpty(xmlContent))
                                    {
                                        // Only descriptions that start with exactly this
                                        // declaration are parsed. The values come from
                                        // body/FuncMorphology, FuncName, FuncDesc and the
                                        // Params/Para entries.
                                        if (xmlContent.StartsWith("<?xml version=\"1.0\" encoding=\"UTF-8\"?>"))
                                        {
                                            //优化，使得后边参数的提示框总是显示出来，便于提示信息的呢全
                                            XmlDocument xml = new XmlDocument();
                                            xml.LoadXml(xmlContent);
                                            XmlNode categoryNode = xml.SelectSingleNode("body");
                                            funeMorphyStr = categoryNode.SelectSingleNode("FuncMorphology").InnerText;
                                            category = categoryNode.SelectSingleNode("FuncName").InnerText;
                                            description = categoryNode.SelectSingleNode("FuncDesc").InnerText;

                                            //根据左括号之前的内容判断当前参数序号
                                            currentParamNum = leftBracketExp.Split(',').Length - 1;
                                            // currentParamNum counts the commas typed since the
                                            // call began, so "f(a," gives 1, the second parameter.
                                            XmlNodeList paramsXmlNodes = categoryNode.SelectNodes("Params/Para");
                                            if (paramsXmlNodes != null)
                                            {
                                                paramsCount = paramsXmlNodes.Count;
                                                // The parameter's fields are read only when that
                                                // parameter exists. Each Para needs a Name attribute
                                                // and ParamsDesc, ParamsType and ParamsDefault
                                                // children, or the resulting exception reaches the
                                                // catch below.
                                                if (paramsCount > 0 && currentParamNum < paramsCount)
                                                {
                                                    //fixbug:修改提示参数可能出现的值
                                                    //bug:第4个参数之后的描述不显示的bug 应该是传入参数和提前输入参数不一致，加入了新的判断
                                                    paramName = paramsXmlNodes[currentParamNum].Attributes["Name"].InnerText;
                                                    paramDescription = paramsXmlNodes[currentParamNum].SelectSingleNode("ParamsDesc").InnerText;
                                                    paramType = paramsXmlNodes[currentParamNum].SelectSingleNode("ParamsType").InnerText;
                                                    paramDefault = paramsXmlNodes[currentParamNum].SelectSingleNode("ParamsDefault").InnerText;
                                                }
                                            }

                                            //输入参数比原始参数的总长度大，什么都不显示
                                            if (currentParamNum >= paramsCount) 
                                            {
                                                // Past the last parameter the tip is hidden and the
                                                // handler ends.
                                                tip.Disappear();
                                                return;
                                            }



                                            Int32 highlightTextStart = 0;
                                            Int32 highlightTextEnd = 0;

                                            if (funeMorphyStr.Contains(",") && currentParamNum < paramsCount)
                                            {
                                                String[] funeMorphyArray = funeMorphyStr.Split(',');
                                                if (currentParamNum == 0)
                                                {
                                                     // For parameter 0, highlighting starts after "(" in
                                                     // the first comma piece. For later parameters the
                                                     // offset is the sum of the earlier piece lengths,
                                                     // each plus one for its comma. Example: "f(a,bb,c)"
                                                     // with index 1 gives start 5 and end 7.
                                                     highlightTextStart = funeMorphyArray[0].IndexOf("(") + 1;
                                                     highlightTextEnd = funeMorphyArray[0].Length;
                                                }
                                                else
                                                {
                                                    Int32 stepNum = 0;
                                                    for (Int32 i = 0; i < currentParamNum; i++)
                                                    {
                                                        stepNum += funeMorphyArray[i].Length + 1;
                                                    }

                                                    highlightTextStart = stepNum;
                                                    highlightTextEnd = (currentParamNum < paramsCount - 1) ?
                                                        highlightTextStart + funeMorphyArray[currentParamNum].Length :
                                                        highlightTextStart + funeMorphyArray[currentParamNum].Length - 1;           //总是把)包含在里面了
                                                }
                                            }
                                            // With a single parameter, everything between "(" and
                                            // the final character is highlighted, whether or not
                                            // the form contains commas.
                                            if (paramsCount == 1)
                                            {
                                                //k只有1个参数的情况
                                                highlightTextStart = funeMorphyStr.IndexOf("(") + 1;
                                                highlightTextEnd = funeMorphyStr.Length - 1;
                                            }

                                            // The caret's client coordinates are converted to
                                            // screen coordinates, because the tip is placed on the
                                            // screen.
                                            int currentCharX =
                                                s.PointXFromPosition(s.CurrentPos);
                                            int currentCharY =
                                                s.PointYFromPosition(s.CurrentPos);
                                            Point newTipPoint =
                                                ((System.Windows.Forms.Control)s).PointToScreen(new Point(currentCharX,
                                                                                        currentCharY));
                                            tip.ShowCloseButton = true;
                                            // HighLightStart and HighLightEnd are character
                                            // indexes into funeMorphyStr, the signature passed to
                                            // ShowAt as its first text.
                                            tip.HighLightStart = highlightTextStart;
                                            tip.HighLightEnd = highlightTextEnd;
                                            // The tip text holds the parameter name, then a type
                                            // line, then the description, then a default-value
                                            // line. The type line is empty when the type is
                                            // missing or "any", and the default line appears only
                                            // when a default is given.
                                            string paramTipContent =
                                                string.Format(
                                                    "参数:{0}\n{1}\n{2}\n{3}",
                                                    paramName,
                                                    string.IsNullOrEmpty(paramType)
                                                        ? ""
                                                        : string.Format(
                                                            "{0}",
                                                            paramType == "any"
                                                                ? ""
                                                                : string.Format(
                                                                    "类型:{0}",
                                                                    paramType)),
                                                    paramDescription,
                                                    string.IsNullOrEmpty(paramDefault)
                                                        ? ""
                                                        : string.Format(
                                                            "\n参考值：{0}",
                                                            paramDefault));
                                            tip.ShowAt(newTipPoint, funeMorphyStr, paramTipContent);
                                        }
                                    }
                                    // After the tip path the handler ends, so the completion list
                                    // is left untouched.
                                    return;
                                }
                                else
                                { 
                                    return;
                                }
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                        // Any exception above, such as one caused by a null returned from
                        // SelectSingleNode for a missing element, is shown in a message box and
                        // ends the handler.
                        MessageBox.Show(exc.Message);
                        return;
                    }

                    if (!string.IsNullOrEmpty(leftBracketExp))
                    {
                        if (leftBracketExp.Contains("("))
                        {
                            // The word to match is taken from leftBracketExp, with any call part
                            // cut off and whitespace trimmed.
                            strWord = leftBracketExp.Substring(0, leftBracketExp.IndexOf('(')).TrimStart().TrimEnd().Trim();
                        }
                        else
                        {
                            strWord = leftBracketExp.TrimStart().TrimEnd().Trim();
                        }
                    }

                    // The popup list is not shown on lines that already contain both "<" and ">".
                    if (curLineText.Contains("<") && curLineText.Contains(">"))
                    {
                        return;
                    }

                    for (int i = 0; i < autoComplementList.Items.Count; i++)
                    {
                        // The first item whose text starts with the word, ignoring case, is
                        // selected and scrolled to the top, and later matches are not considered.
                        if ((autoComplementList.Items[i] as AutoComplementList.MyItem).Text.ToLower().StartsWith(strWord.ToLower()))
                        {
                            autoComplementList.ClearSelected();
                            if (s.PointXFromPosition(s.CurrentPos) + autoComplementList.Width > s.Width)
                            {
                                // 17 is the margin allowance, so the list is not clipped at the
                                // right edge.
                                autoComplementList.Left = s.Right - autoComplementList.Width - 17;    //17为scintilla的margins长度，防止List被遮挡一部分
                            }
                            else
                            {
                                autoComplementList.Left = s.PointXFromPosition(s.CurrentPos);
                            }

                            // The list opens above the caret when it would run past the bottom
                            // edge, and otherwise 15 pixels below the caret's line.
                            if (s.PointYFromPosition(s.CurrentPos) + autoComplementList.Height > s.Height)
                            {
                                autoComplementList.Top = s.PointYFromPosition(s.CurrentPos) - autoComplementList.Height;
                            }
                            else
                            {
                                autoComplementList.Top = (int)s.PointYFromPosition(s.CurrentPos) + 15;
                            }
                            autoComplementList.TopIndex = i;
                            autoComplementList.SelectedItem = autoComplementList.Items[i];
                            showFlag = true;
                            break;
                        }
                    }
                }
            }

            #region "显示AutoComplementList dialog"
            if (showFlag)
            {
                ListBox lb1 = new ListBox
                    {
                        Size = new Size(100, 200),
                        Top = autoComplementList.Top,
                        Left = autoComplementList.Left,
                    };
                lb1.Show();
                
                // The list height is fixed at 150 pixels.
                autoComplementList.Height = 1 * (150);


                autoComplementList.Show();
                
            }
            else
            {
                // Keys outside the handled set, and words with no matching item, hide the list.
                autoComplementList.Disappear();
            }

            #endregion
        }

        /// <summary>
        /// 自动补全 当按回车时执行
        /// </summary>
        /// <param name="scintilla"></param>
        /// <param name="e"></param>
        public void keyprocTabOrEnter(Scintilla scintilla, KeyEventArgs e)
        {

            if (autoComplementList.Visible)
            {
                // Example: for a selected item "Sum(a,b)", Enter inserts "Sum" and Tab inserts
                // "Sum(a,b)". In both cases the partly typed word is deleted first.
                string wordStr = autoComplementList.Funcmorphology.ToString();
                string strSource = string.Empty;
                if (e.KeyCode == Keys.Enter && wordStr.Contains("("))
                {
                    wordStr = System.Text.RegularExpressions.Regex.Split(wordStr, @"[(]+", System.Text.RegularExpressions.RegexOptions.IgnoreCase)[0];
                }
                string xmlContent = string.Empty;
                string category = string.Empty;

                DelInputWord((Scintilla)scintilla, wordStr);
                // _LuaDebugger is inserted with empty parentheses appended.
                if (wordStr == "_LuaDebugger")
                {
                    AddWord((Scintilla)scintilla, wordStr + "()");
                }
                else
                {
                    AddWord((Scintilla)scintilla, wordStr);
                }
                //添加这句话是为了取消Tab输入的操作
                e.Handled = true;
                tip.Disappear();
                autoComplementList.Disappear();
                // The description is then parsed only for its Category and the popups are hidden
                // again. Parse failures are ignored.
                if (DesignView.Util.Strings.Keywords.ContainsKey(wordStr))
                {
                    xmlContent = DesignView.Util.Strings.Keywords[wordStr].ToString();
                }
                if (string.IsNullOrEmpty(xmlContent))
                {
                    if (DesignView.Util.Strings.NewFuncKeyWords.ContainsKey(wordStr))
                    {
                        xmlContent = DesignView.Util.Strings.NewFuncKeyWords[wordStr].ToString();
                    }
                }
                if (!string.IsNullOrEmpty(xmlContent))
                {
                    if (!xmlContent.StartsWith("<?xml version=\"1.0\" encoding=\"UTF-8\"?>"))//提示文本中
                    {
                        return;
                    }
                    try
                    {
                        XmlDocument xml = new XmlDocument();
                        xml.LoadXml(xmlContent);
                        XmlNode categoryNode = xml.SelectSingleNode("body");
                        category = categoryNode.SelectSingleNode("Category").InnerText;
                        tip.Disappear();
                        autoComplementList.Disappear();
                        return;
                    }
                    catch
                    {
                    }
                }
            }


            // Only Enter acts on the workspace chooser. Tab passes through without effect.
            if (autoCompLuaEditWorkSpace != null && !autoCompLuaEditWorkSpace.IsDisposed)
            {
                if (autoCompLuaEditWorkSpace.Visible)
                {
                    string xmlWorkSpaceStr;
                    string funcmorphology = autoCompLuaEditWorkSpace.Funcmorphology.ToString();
                    if (e.KeyCode == Keys.Enter)
                    {
                        tip.Disappear();
                        autoCompLuaEditWorkSpace.Disappear();
                        e.Handled = true;
                        // The list source has the form "Xml:<kind>", and the part after the colon
                        // selects LuaScript or BgLuaScript.
                        xmlWorkSpaceStr = autoCompLuaEditWorkSpace.Source.Contains(":") ? autoCompLuaEditWorkSpace.Source.Split(':')[1] : autoCompLuaEditWorkSpace.Source;

                        
                        // The selected item's Funcmorphology is passed as the workspace key, so it
                        // must be a key of WorkSpacePartDic.
                        ShowLuaEditor(xmlWorkSpaceStr, funcmorphology);
                    }
                }
            }
        }
    
        /// <summary>
        /// 处理按下insert将要显示的函数的默认值插入LuaScript中
        /// </summary>
        /// <param name="scintilla"></param>
        /// <param name="e"></param>
        public void keyprocInsert(Scintilla scintilla, KeyEventArgs e)
        {
            if (autoComplementList.Visible)
            {
                string wordStr = autoComplementList.Funcmorphology.ToString();
                // Insert looks up the description by the same bare name that Enter uses.
                if (wordStr.Contains("("))
                {
                    wordStr = System.Text.RegularExpressions.Regex.Split(wordStr, @"[(]+", System.Text.RegularExpressions.RegexOptions.IgnoreCase)[0];
                }

                string xmlContent = string.Empty;
                string category = string.Empty;
                string sampleContent = string.Empty;
                //添加这句话是为了取消Tab输入的操作
                e.Handled = true;
                autoComplementList.Disappear();

                if (DesignView.Util.Strings.Keywords.ContainsKey(wordStr))
                {
                    xmlContent = DesignView.Util.Strings.Keywords[wordStr].ToString();
                }
                if (string.IsNullOrEmpty(xmlContent))
                {
                    if (DesignView.Util.Strings.NewFuncKeyWords.ContainsKey(wordStr))
                    {
                        xmlContent = DesignView.Util.Strings.NewFuncKeyWords[wordStr].ToString();
                    }
                }
                if (!string.IsNullOrEmpty(xmlContent))
                {
                    if (xmlContent.StartsWith("<?xml version=\"1.0\" encoding=\"UTF-8\"?>"))//提示文本中
                    {
                        try
                        {
                            XmlDocument xml = new XmlDocument();
                            xml.LoadXml(xmlContent);
                            XmlNode categoryNode = xml.SelectSingleNode("body");
                            string strSource = string.Empty;
                            // Category is read first, so a description without it throws and
                            // nothing is inserted. When Sample is present and not empty, the typed
                            // word is replaced by the sample text.
                            category = categoryNode.SelectSingleNode("Category").InnerText;
                            //增加对Sample的支持
                            if (categoryNode.SelectSingleNode("Sample") != null)
                            {
                                sampleContent = categoryNode.SelectSingleNode("Sample").InnerText;
                                if (!string.IsNullOrEmpty(sampleContent))
                                {
                                    DelInputWord((Scintilla)scintilla, wordStr);

                                    AddWord((Scintilla)scintilla, sampleContent);
                                }
                            }

                            tip.Disappear();
                            autoComplementList.Disappear();
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 自动补全 删除多余词
        /// </summary>
        /// <param name="txtEditor"></param>
        /// <param name="strWord">删除前文</param>
        public static void DelInputWord(Scintilla scintilla, string strWord)
        {
            // Splitting on '\r' counts the lines of the inserted text, so AddWord can re-indent
            // each one.
            string[] strLines = strWord.Split("\r\r".ToCharArray());
            
            int nTabWidth = scintilla.NativeInterface.GetTabWidth();
            // DelWordLeft removes the word to the left of the caret, which is the prefix typed
            // before the item was picked.
            scintilla.Commands.Execute(BindableCommand.DelWordLeft);
            String strTabWidth = string.Empty;
            strTabWidth = strTabWidth.PadLeft(nTabWidth , ' ');

            
            try
            {
                //计算删除前的
                string oriLineText = (scintilla.Lines.Current.Text.Replace("\r\n", "")).Replace("\t",strTabWidth );
                int currentLineInIterator = scintilla.NativeInterface.GetCurrentPos();
                int currentColumnInEditor = scintilla.NativeInterface.GetColumn(currentLineInIterator);
                // The dotted cleanup runs only when the caret is not at the start of the line.
                if (currentColumnInEditor > 0)
                {
                    string cursorWord = scintilla.GetWordFromPosition(currentLineInIterator - 1);
                    // For a dotted word, a leftover "prefix." before the caret is also deleted, so
                    // "obj.m" is not left behind as "obj.obj.method".
                    if (strWord.Contains("."))
                    {
                        if (cursorWord == strWord.Split('.')[0])
                        {
                           scintilla.Commands.Execute(BindableCommand.DeleteBack);
                           scintilla.Commands.Execute(BindableCommand.DelWordLeft);
                        }
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// 自动补全添加指定字符串
        /// </summary>
        /// <param name="txtEditor"></param>
        /// <param name="strWord"></param>
        /// <param name="willdelwordlength"></param>
        /// <param name="xmlContent"></param>
        public static void AddWord(Scintilla scintilla, string strWord)
        {
            // Splitting on the '\r' character gives one entry per line of the inserted text, so
            // "a\r\nb" gives two entries.
            string[] strLines = strWord.Split("\r\r".ToCharArray());

            int nTabWidth = scintilla.NativeInterface.GetTabWidth();
            int CurrentLineInEditor = scintilla.Lines.FromPosition(scintilla.CurrentPos).Number;//获取当前行
            int replace = scintilla.Lines[CurrentLineInEditor].Indentation;
            String strTabWidth = string.Empty;
            strTabWidth = strTabWidth.PadLeft(nTabWidth, ' ');

            //下面多行赋值的操作解决了当按回车时替换关键字Bug
            int tabs = replace / nTabWidth;
            // The indentation is rounded up to a whole tab stop. Example: an indent of 6 with a
            // tab width of 4 becomes 8.
            if ((replace % nTabWidth) != 0)
            {
                replace += (nTabWidth - (replace % nTabWidth));
            }

            scintilla.NativeInterface.InsertText(scintilla.CurrentPos, strWord);
            // Every line the inserted text covers, starting at the current line, gets the rounded
            // indentation.
            for (int i = CurrentLineInEditor; i < CurrentLineInEditor + strLines.Length; i++)
            {
                scintilla.NativeInterface.SetLineIndentation(i, replace);
            }

            // The caret is moved past the inserted text by the text's length.
            scintilla.CurrentPos = scintilla.CurrentPos + strWord.Length;
        }

        /// <summary>
        /// 获取当前光标使用的列字数
        /// </summary>
        /// <param name="txtEditor"></param>
        /// <returns></returns>
        private int getCurrentColumn()
        {
            //获取该控件的当前行列
            int position = scintilla.NativeInterface.GetCurrentPos();
            int line = scintilla.NativeInterface.LineFromPosition(position);
            // GetColumn counts a tab by its width, so the result matches on-screen columns rather
            // than string indexes.
            int column = scintilla.NativeInterface.GetColumn(position);
            return column;
        }

        #region "Button Action"
        /// <summary>
        /// 转到多少行功能
        /// </summary>
        public void btnGoToLine_Click(object sender, EventArgs e)
        {
            scintilla.GoTo.ShowGoToDialog();
        }
        /// <summary>
        /// 删除前一个字符
        /// </summary>
        public void btnDelete_Click(object sender, EventArgs e)
        {
            scintilla.Commands.Execute(BindableCommand.DeleteBack);
        }
        #endregion

        private void RecordUserManualChangeText()
        {
            // Arms the window checked by IsUserJustPressKeyDown, so the next TextChanged within
            // 800 ms counts as manual.
            m_IsKeyDown = true;
            m_KeyDownTime = DateTime.Now;
        }

        private void foldMenuItem_Click(object sender, EventArgs e)
        {
            this.scintilla.Lines.FromPosition(scintilla.CurrentPos).ToggleFoldExpanded();
        }

        //toggle all the foldmarkers. Used in the xml editor.
        private void foldAllMenuItem_Click(object sender, EventArgs e)
        {
            // true folds every fold point, and false, used by unfoldMenuItem_Click, opens them
            // all.
            StrategyStudio.CustomControls.LuaEditorControl.FoldAll(this.scintilla, true);
        }

        private void unfoldMenuItem_Click(object sender, EventArgs e)
        {
            StrategyStudio.CustomControls.LuaEditorControl.FoldAll(this.scintilla, false);
        }

        private void printView_Click(object sender, EventArgs e)
        {
            try
            {
                // Printing failures are reported in a message box instead of being thrown.
                this.scintilla.Commands.Execute(BindableCommand.PrintPreview);
            }
            catch (Exception)
            {
                MessageBox.Show("请检查打印机连接是否正常");
            }
        }

        private void print_Click(object sender, EventArgs e)
        {
            try
            {
                this.scintilla.Commands.Execute(BindableCommand.Print);
            }
            catch (Exception)
            {
                MessageBox.Show("请检查打印机连接是否正常");
            }
        }

        private void deleteLine_Click(object sender, EventArgs e)
        {
            this.scintilla.Commands.Execute(BindableCommand.LineDelete);
        }

        private void tsbtnReplace_Click(object sender, EventArgs e)
        {
            this.scintilla.Commands.Execute(BindableCommand.ShowGoTo);
        }

        private void tsbErrorMessage_MouseEnter(object sender, EventArgs e)
        {
            // The tooltip text is rebuilt from WorkSpacePart.ErrorNodeName each time the pointer
            // enters the button.
            if (!string.IsNullOrEmpty(WorkSpacePart.ErrorNodeName))
            {
                tsbErrorMessage.Text = "解析出错\n具体在：'" + WorkSpacePart.ErrorNodeName + "'附近。";
            }
            else
            {
                tsbErrorMessage.Text = "解析没有错误。";
            }
            
        }

        public void MarkErrorRange(string errorText)
        {
            // errorText is used as a regular expression. The flags stay on RegExp afterwards, and
            // the other search methods set their own flags before they search.
            scintilla.FindReplace.Flags = SearchFlags.RegExp;

            ScintillaNet.Range errorRange = scintilla.FindReplace.Find(errorText);

            if (errorRange == null)
                return;
            // GotoEnd moves the caret to the end of the match, and Select then highlights it.
            errorRange.GotoEnd();
            errorRange.Select();
        }

        public void AddStrategyToolButton_Click(object sender, EventArgs e)
        {
            // These buttons pass the click on to the main form's handlers of the same name, with
            // null sender and arguments.
            MainForms.MainForm.Instance.AddStrategyToolButton_Click(null, null);
        }

        public void editStrategyToolButton_Click(object sender, EventArgs e)
        {
            MainForms.MainForm.Instance.editStrategyToolButton_Click(null, null);
        }

        public void submitStrategyToolButton_Click(object sender, EventArgs e)
        {
            MainForms.MainForm.Instance.submitStrategyToolButton_Click(null, null);
        }

        public void UpgradeStrategyToolButton_Click(object sender, EventArgs e)
        {
            MainForms.MainForm.Instance.UpgradeStrategyToolButton_Click(null, null);
        }

        public void deleteStrategyToolButton_Click(object sender, EventArgs e)
        {
            MainForms.MainForm.Instance.deleteStrategyToolButton_Click(null, null);
        }


        public void SVNSynchronizationToolButton_Click(object sender, EventArgs e)
        {
            MainForms.MainForm.Instance.SVNSynchronizationToolButton_Click(null, null);
        }

        public void LocalRunToolButton_Click(object sender, EventArgs e)
        {
            MainForms.MainForm.Instance.LocalRunToolButton_Click(null, null);
        }

        public void BackTestStrategyToolButton_Click(object sender, EventArgs e)
        {
            MainForms.MainForm.Instance.BackTestStrategyToolButton_Click(null, null);
        }

        private void scintilla_Leave(object sender, EventArgs e)
        {
            //不在显示具体的位置信息
            this.OnShowLineColumn(this, new LineColumnEventArgs(false));
        }


        private void ShowLineCoumnNumber()//No Business with SaveLineColumn
        {
            //获取该控件的当前行列
            int current_pos = this.scintilla.NativeInterface.GetCurrentPos();
            Pos = current_pos;//记录当前光标位置
            // Scintilla's zero-based line and column are reported one-based.
            int line = this.scintilla.NativeInterface.LineFromPosition(current_pos);
            int column = this.scintilla.NativeInterface.GetColumn(current_pos);

            LineColumnEventArgs args = new LineColumnEventArgs(line + 1, column + 1);
            
            this.OnShowLineColumn(this, args);
        }

        private void scintilla_MouseClick_1(object sender, MouseEventArgs e)
        {
            ShowLineCoumnNumber();
        }

        private void scintilla_KeyUp(object sender, KeyEventArgs e)
        {
            ShowLineCoumnNumber();
        }



        /// <summary>
        /// 释放资源
        /// </summary>
        private void ClearResource()
        {
            if ((sMMainFormControl != null) && (!sMMainFormControl.IsDisposed))
            {
                // The SM control is released through its RealDispose rather than Dispose.
                sMMainFormControl.RealDispose();
            }

            if ((balloon != null)&&(!balloon.IsDisposed))
            {
                balloon.Dispose();
            }

            treeNodeStack.Clear();
        }

        private void scintilla_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar=='>')
            {
                //解决当存在'<'的时候会强制输入'>'的bug
                if (string.IsNullOrEmpty(_lastword))
                {
                    e.Handled = false;
                    // ">" is let through only when no tag word was captured. Otherwise the
                    // auto-completion already inserted ">", so the typed key is swallowed.
                    return;
                }
                e.Handled = true;
            } 
            else if (e.KeyChar == '?' && _isFirstQuestion)//解决自动补全与实际提示产生冲突的原因
            {
                // The "?" typed after "??>" was inserted is dropped, because it is already in the
                // text.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Workspace chooser, created on first use by tsbLuaEditor_Click. It shares the OnWordAdded
        /// handler, so picking an item replays Enter, and keyprocTabOrEnter then opens the Lua
        /// editor.
        /// </summary>
        AutoComplementList autoCompLuaEditWorkSpace;
        /// <summary>
        /// The open Lua editor. While it is visible, the Lua buttons do nothing.
        /// </summary>
        public ZentaTix.Admin.Windows.Module.UserDesign.Dialogs.LuaMainForm luaForm = null;
        private SMMainFormControl m_sMMainFormControl;
        //luaeditor事件处理
        private void tsbLuaEditor_Click(object sender, EventArgs e)
        {
            try
            {
                // A hidden editor is forgotten, so the next click opens a new one.
                if (luaForm != null)
                {
                    if (!luaForm.Visible)
                    {
                        luaForm = null;
                    }
                }
               
                // Scripts default to LuaScript. The background menu item and toolbar button,
                // recognised by type name and control name, choose BgLuaScript.
                string strSender = "LuaScript";
                //增加了对Lua脚本按钮快捷操作的支持
                if (sender.GetType().Name.ToString() == "ToolStripMenuItem" && (sender as ToolStripMenuItem).Name == "tsmiBgLuaEditor")
	            {
                    strSender = "BgLuaScript";
	            }
                //增加了Lua后台逻辑脚本工具栏按钮
                if (sender.GetType().Name.ToString() == "ToolStripButton" && (sender as ToolStripButton).Name == "tsbBgLuaEditor")
                {
                    strSender = "BgLuaScript";
                }
                if (luaForm == null)
                {
                    // With more than one workspace, a chooser list is shown first, and pressing
                    // Enter in it opens the editor. With one workspace, its editor is opened
                    // directly.
                    if (XmlHandler.GetInstance4XML().GetWorkSpaceCount() > 1)
                    {
                        if ((autoCompLuaEditWorkSpace == null) || autoCompLuaEditWorkSpace.IsDisposed)
                        {
                            autoCompLuaEditWorkSpace = new AutoComplementList();
                            autoCompLuaEditWorkSpace.OnWordAdded += new AutoComplementList.AddWord(autoComplementList_OnWordAdded);      //使自动补全响应快捷键
                            //添加新的autoCompLuaEditWorkSpace到当前的，解决光标没有出现AutoComplementList的bug
                            (scintilla as Scintilla).Controls.Add(autoCompLuaEditWorkSpace);
                        }

                        autoCompLuaEditWorkSpace.ClearItems();
                        foreach (string workPartSapceId in XmlHandler.GetInstance4XML().WorkSpaceOrFormDic.Keys)
                        {
                           // Each workspace or form key is added with the source "Xml:" followed
                           // by the script kind, which keyprocTabOrEnter splits again on Enter.
                           autoCompLuaEditWorkSpace.AddTargetScopeKeyWords(workPartSapceId, "Xml:" + strSender); 
                        }

                        autoCompLuaEditWorkSpace.ClearSelected();

                        if (scintilla.PointXFromPosition(scintilla.CurrentPos) + autoCompLuaEditWorkSpace.Width > scintilla.Width)
                        {
                            autoCompLuaEditWorkSpace.Left = scintilla.Right - autoCompLuaEditWorkSpace.Width - 17;    //17为scintilla的margins长度，防止List被遮挡一部分
                        }
                        else
                        {
                            autoCompLuaEditWorkSpace.Left = scintilla.PointXFromPosition(scintilla.CurrentPos);
                        }

                        if (scintilla.PointYFromPosition(scintilla.CurrentPos) + autoCompLuaEditWorkSpace.Height > scintilla.Height)
                        {
                            autoCompLuaEditWorkSpace.Top = scintilla.PointYFromPosition(scintilla.CurrentPos) - autoCompLuaEditWorkSpace.Height;
                        }
                        else
                        {
                            autoCompLuaEditWorkSpace.Top = scintilla.PointYFromPosition(scintilla.CurrentPos) + 15;
                        }
                        autoCompLuaEditWorkSpace.TopIndex = 0;
                        // The first entry is preselected and the list is shown at the caret.
                        autoCompLuaEditWorkSpace.SelectedItem = autoCompLuaEditWorkSpace.Items[0];
                        autoCompLuaEditWorkSpace.Show();
                    }
                    else
                    {
                        // Otherwise the first key of WorkSpaceOrFormDic is opened directly, and
                        // the loop stops after it.
                        foreach (string workPartSapceId in XmlHandler.GetInstance4XML().WorkSpaceOrFormDic.Keys)
                        {
                            ShowLuaEditor(strSender, workPartSapceId);
                            break;
                        }


                    }
                }
            }
            catch
            {
                ;
            }
        }

        public void ShowLuaEditor(string sender, string selWndId)
        {
            // A new editor is created on every call, and luaForm keeps only the latest one.
            luaForm = new ZentaTix.Admin.Windows.Module.UserDesign.Dialogs.LuaMainForm(ProgramLanguage.Lua);
            // The indexer throws if selWndId is not a key in WorkSpacePartDic.
            WorkSpacePart currentworkspacepart = XmlHandler.GetInstance4XML().WorkSpacePartDic[selWndId];
            luaForm.CurrentWorkSpacePart = currentworkspacepart;
            if (sender == "LuaScript")
            {                
                // Only LuaScript preloads the workspace's script as OrignalLuaText, with a null
                // script turned into an empty string. For BgLuaScript, InitScript receives false.
                luaForm.OrignalLuaText = currentworkspacepart.LuaScript == null ? string.Empty : currentworkspacepart.LuaScript;
            }
            Pos = scintilla.NativeInterface.GetCurrentPos();
            luaForm.InitScript(0, sender  == "LuaScript" ? true : false);          
            // Saving in the Lua editor goes to the main form's luaEditorMdiForm_SaveChange.
            luaForm.SaveChangeEvent += new EventHandler(MainForm.Instance.luaEditorMdiForm_SaveChange);
            luaForm.GetTargetScope();
            IsUserManulChangeText = false;
            // Key handling during setup can mark the Lua form modified, so the flag is cleared
            // right before the form is shown.
            luaForm.SetModify(false);       //因为处理键盘按钮的消息处理会导致IsModified值的现象，所以在这设置为false
            // Show(this) makes this control the owner of the non-modal editor.
            luaForm.Show(this);
        }

        /// <summary>
        /// Separators for splitting a formatted node into lines. SubSearchXmlNode trims each piece
        /// before comparing.
        /// </summary>
        private string[] m_splitStrs = { "\r\n", "\r\n\t" };
        /// <summary>
        /// Name that travelTreeNode compares each tree node's text with, ignoring case.
        /// </summary>
        private string searchText = "";
        /// <summary>
        /// Stop flag for travelTreeNode, SearchNodeFromXMLTreeView and the jump to the XML tree. It
        /// is set once a target is reached or a search fails.
        /// </summary>
        private bool endSearch;
        /// <summary>
        /// Set by travelXMLTextByMyTree when the fold walk runs out of lines. SubSearchNode2 then
        /// falls back to queued FindNext calls.
        /// </summary>
        private bool notFoundInXMLText = false;
        /// <summary>
        /// Range that SearchNodeFromXMLTreeView is looking for. A hit equal to it ends the search.
        /// </summary>
        private ScintillaNet.Range searchRange;
        /// <summary>
        /// Parser reused by Check, and each call replaces its content.
        /// </summary>
        System.Xml.XmlDocument m_xmldoc = new System.Xml.XmlDocument();
        /// <summary>
        /// Last node and range found by SearchNodeFromXMLTreeView. They let the search move on to a
        /// sibling of the same parent without rebuilding the path.
        /// </summary>
        private TreeNode pervSearchNode = null;
        private Range pervSearchRange = null;
        /// <summary>
        /// Deepest tree node matched by travelXMLTreeViewByMyTree. It is the fallback target when
        /// no leaf is reached.
        /// </summary>
        private TreeNode lastParentFoundNode = null;
        /// <summary>
        /// Top level of the MyTree chain built by CreateSubTree, CreateSubTree2 or
        /// CreateSubTree4WorkSpace, and read by the travel methods.
        /// </summary>
        private MyTree rootTreeNode = null;
        /// <summary>
        /// workspaceID text collected while CreateSubTree4WorkSpace climbs, then copied onto
        /// rootTreeNode at the &lt;workSpace&gt; line.
        /// </summary>
        private string m_workSpaceIDValue = null;

        protected override void Dispose(bool disposing)
        {
            // ClearResource and the extra disposals run only when disposing is true and components
            // is non-null. The base class's Dispose runs in every case.
            if (disposing && (components != null))
            {
                ClearResource();
                components.Dispose();
                // The find/replace window is disposed separately, since it is not owned by
                // components.
                scintilla.FindReplace.Window.Dispose();
                balloon.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
