/*
 * Provides a Windows Forms editor window for Lua scripts, built on a ScintillaNet control, with a
 * File menu that opens and saves UTF-8 text files, an Edit menu rebuilt each time it drops down, a
 * right-click menu, bookmarks, block indentation and auto-completion. The constructor builds the
 * controls and then InitEditor wires the handlers, margins, Lua lexer settings and auto-complete
 * options. Each user edit goes through ScintillaControl_TextChanged, which marks the window as
 * modified and sets a flag that CheckFunctionLoop polls from another thread before it queues
 * GetFunction onto the UI thread. Auto-complete candidates are chosen from several lookup tables
 * keyed by the dotted text before the caret, and the nested sorter orders them.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;
using StrategyMonitor.SMGui.Common;
using LuaFrameWork.SMGui.CustomerControls.LuaScript;
using System.Threading;
using System.Windows.Forms.Design;
using System.Collections.Generic;
using ScintillaNet;


namespace LuaFrameWork.SMGui.CustomerControls.LuaScript
{
    public class LuaMainForm : BaseParentForm
    {
        /// <summary>
        /// Characters that pop up the auto-complete list when typed, matched after lower-casing:
        /// the underscore and the letters a to z. Digits and punctuation do not open the list.
        /// </summary>
        private  const string charList = "_abcdefghijklmnopqrstuvwxyz";
        #region Fields
        private XmlNode onclickNode;

        public XmlNode Onclick
        {
            set { onclickNode = value; }
        }

        private EventHandler az;
        private WorkSpacePart m_CurrentWorkSpacePart;
        /// <summary>
        /// Backing value for OrignalLuaText. The setter also pushes the text into the editor.
        /// </summary>
        private string m_orignalLuaText;
        private string m_origanlFunctionName;
        /// <summary>
        /// Fallback auto-complete candidates that ChangeAutoCompleteList assigns when the text
        /// before the caret matches none of the lookup tables.
        /// </summary>
        private List<string> autoCompleteListFromXml = new List<string>();
        /// <summary>
        /// One shared sorter used for the initial list and for every list that
        /// ChangeAutoCompleteList builds. Its order is set to Ascending in InitEditor; until then
        /// Compare returns 0 for every pair.
        /// </summary>
        private AutoCompleteStringListSorter m_Sorter = new AutoCompleteStringListSorter();
        private System.Windows.Forms.OpenFileDialog ofd = new OpenFileDialog();
        private System.Windows.Forms.SaveFileDialog sfd = new SaveFileDialog();
        /// <summary>
        /// Receives the path chosen in the last successful Save As.
        /// </summary>
        private string savePath = string.Empty;

        #region 用来从Vs上获取控件名

        private bool readToCheck;
        /// <summary>
        /// Maps a prefix, as extracted by ChangeAutoCompleteList, to its completion names. It is
        /// checked second, after m_sub_splitterWndIDDic. The stored lists are changed in place when
        /// they are used.
        /// </summary>
        private Dictionary<string, List<string>> m_splitterWndIDDic = new Dictionary<string, List<string>>();
        /// <summary>
        /// Checked first in ChangeAutoCompleteList, so a key found here wins over the same key in
        /// m_splitterWndIDDic.
        /// </summary>
        private Dictionary<string, List<string>> m_sub_splitterWndIDDic = new Dictionary<string, List<string>>();
        /// <summary>
        /// Set on the UI thread by every counted text change and cleared by CheckFunctionLoop on
        /// its polling thread. A burst of edits inside one 100 ms poll leads to a single
        /// GetFunction call.
        /// </summary>
        private bool m_hasModify4GetFunction = false;
        /// <summary>
        /// Outer key is a prefix; the inner dictionary groups name lists. An inner key
        /// "controlevent" lists entries whose names are added through getControlEventControlName.
        /// </summary>
        private Dictionary<string, Dictionary<string, List<string>>> m_controlNameDic = new Dictionary<string, Dictionary<string, List<string>>>();
        private List<string> m_inEventDialogNameList = new List<string>();

        #endregion

        #region 代码中途修改控件名处理

        private bool isModify;
        /// <summary>
        /// Stays false until the first text change, which IsInitialize swallows.
        /// </summary>
        private bool isInitText = false;
        #endregion

        #region 解释执行的东西

        private bool isOemPeriod;
        private System.IO.MemoryStream myms;
        private System.IO.StreamReader mySr;

        #endregion
        #endregion
        #region Properties
        public WorkSpacePart CurrentWorkSpacePart
        {
            get { return m_CurrentWorkSpacePart; }
            set { m_CurrentWorkSpacePart = value; }
        }
        /// <summary>
        /// Assigning this shows the given text and makes the editor read-only, so the user can view
        /// the script but not change it.
        /// </summary>
        public string OrignalLuaText
        {
            get { return m_orignalLuaText; }
            set
            {
                m_orignalLuaText = value;
                // Setting Text raises TextChanged. If this is the first change, IsInitialize
                // consumes it and the window is not marked modified.
                this.ScintillaControl.Text = value;
                ScintillaControl.IsReadOnly = true;
            }
        }
        public string OriganlFunctionName
        {
            get { return m_origanlFunctionName; }
            set { m_origanlFunctionName = value; }
        }
        #endregion
        #region Event
        /// <summary>
        /// Subscribers are stored in the az delegate through explicit add and remove accessors.
        /// </summary>
        public event EventHandler SaveChangeEvent
        {
            add
            {
                az += value;
            }
            remove
            {
                az -= value;
            }
        }
        #endregion
        #region Genneratung Method
        /// <summary>
        /// ClearAutoComplete runs whether or not disposing is true, so the completion tables are
        /// emptied on both the Dispose and the finalizer paths.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            ClearAutoComplete();
            base.Dispose(disposing);
        }

        #region 菜单右键

        private System.Windows.Forms.MenuStrip msTopMenu;
        private System.Windows.Forms.ToolStripMenuItem tsmiFile;
        private System.Windows.Forms.ToolStripMenuItem tsmiInput;
        private System.Windows.Forms.ToolStripMenuItem tsmiSubmit;
        private System.Windows.Forms.ToolStripMenuItem tsmiOutPut;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem tsmiExit;
        private System.Windows.Forms.ToolStripMenuItem tsmiEdit;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private ScintillaNet.Scintilla ScintillaControl;
        private System.Windows.Forms.ToolStripMenuItem tsmiConverter;
        private System.Windows.Forms.ToolStripMenuItem tsmiLuaToJS;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem undoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem redoToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem cutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TextBox TxbError;
        private System.ComponentModel.IContainer components;

        #endregion

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.msTopMenu = new System.Windows.Forms.MenuStrip();
            this.tsmiFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiInput = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSubmit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOutPut = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiExit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiConverter = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLuaToJS = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.ScintillaControl = new ScintillaNet.Scintilla();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.undoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.redoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.TxbError = new System.Windows.Forms.TextBox();
            this.msTopMenu.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ScintillaControl)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // msTopMenu
            // 
            this.msTopMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiFile,
            this.tsmiEdit,
            this.tsmiConverter});
            this.msTopMenu.Location = new System.Drawing.Point(0, 0);
            this.msTopMenu.Name = "msTopMenu";
            this.msTopMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.msTopMenu.Size = new System.Drawing.Size(754, 24);
            this.msTopMenu.TabIndex = 3;
            this.msTopMenu.Text = "menuStrip1";
            // 
            // tsmiFile
            // 
            this.tsmiFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiInput,
            this.tsmiSubmit,
            this.tsmiOutPut,
            this.toolStripSeparator1,
            this.tsmiExit});
            this.tsmiFile.Name = "tsmiFile";
            this.tsmiFile.Size = new System.Drawing.Size(59, 20);
            this.tsmiFile.Text = "文件(&F)";
            // 
            // tsmiInput
            // 
            this.tsmiInput.Name = "tsmiInput";
            this.tsmiInput.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.tsmiInput.Size = new System.Drawing.Size(135, 22);
            this.tsmiInput.Text = "打开";
            this.tsmiInput.Click += new System.EventHandler(this.tsmiInput_Click);
            // 
            // tsmiSubmit
            // 
            this.tsmiSubmit.Name = "tsmiSubmit";
            this.tsmiSubmit.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.tsmiSubmit.Size = new System.Drawing.Size(135, 22);
            this.tsmiSubmit.Text = "保存";
            this.tsmiSubmit.Click += new System.EventHandler(this.tsbtnSave_Click);
            // 
            // tsmiOutPut
            // 
            this.tsmiOutPut.Name = "tsmiOutPut";
            this.tsmiOutPut.Size = new System.Drawing.Size(135, 22);
            this.tsmiOutPut.Text = "另存为...";
            this.tsmiOutPut.Click += new System.EventHandler(this.tsmiOutPut_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(132, 6);
            // 
            // tsmiExit
            // 
            this.tsmiExit.Name = "tsmiExit";
            this.tsmiExit.Size = new System.Drawing.Size(135, 22);
            this.tsmiExit.Text = "退出(&X)";
            this.tsmiExit.Click += new System.EventHandler(this.tsmiExit_Click);
            // 
            // tsmiEdit
            // 
            this.tsmiEdit.Name = "tsmiEdit";
            this.tsmiEdit.Size = new System.Drawing.Size(59, 20);
            this.tsmiEdit.Text = "编辑(&E)";
            // 
            // tsmiConverter
            // 
            this.tsmiConverter.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiLuaToJS});
            this.tsmiConverter.Name = "tsmiConverter";
            this.tsmiConverter.Size = new System.Drawing.Size(59, 20);
            this.tsmiConverter.Text = "转化(&C)";
            // 
            // tsmiLuaToJS
            // 
            this.tsmiLuaToJS.Name = "tsmiLuaToJS";
            this.tsmiLuaToJS.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.C)));
            this.tsmiLuaToJS.Size = new System.Drawing.Size(213, 22);
            this.tsmiLuaToJS.Text = "转化为Js...";
            this.tsmiLuaToJS.Click += new System.EventHandler(this.tsmiLuaToJS_Click);
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.BottomToolStripPanel
            // 
            this.toolStripContainer1.BottomToolStripPanel.ForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.splitContainer1);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(754, 453);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 24);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(754, 478);
            this.toolStripContainer1.TabIndex = 4;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.ScintillaControl);
            this.splitContainer1.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.TxbError);
            this.splitContainer1.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.splitContainer1.Size = new System.Drawing.Size(754, 453);
            this.splitContainer1.SplitterDistance = 381;
            this.splitContainer1.TabIndex = 7;
            // 
            // ScintillaControl
            // 
            this.ScintillaControl.BackColor = System.Drawing.SystemColors.Control;
            this.ScintillaControl.ContextMenuStrip = this.contextMenuStrip1;
            this.ScintillaControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ScintillaControl.Location = new System.Drawing.Point(0, 0);
            this.ScintillaControl.Name = "ScintillaControl";
            this.ScintillaControl.Printing.PageSettings.Landscape = true;
            this.ScintillaControl.Size = new System.Drawing.Size(754, 381);
            // 
            // 
            // 
            this.ScintillaControl.Styles.BraceBad.FontName = "Verdana";
            // 
            // 
            // 
            this.ScintillaControl.Styles.BraceLight.FontName = "Verdana";
            // 
            // 
            // 
            this.ScintillaControl.Styles.ControlChar.FontName = "Verdana";
            // 
            // 
            // 
            this.ScintillaControl.Styles.Default.FontName = "Verdana";
            // 
            // 
            // 
            this.ScintillaControl.Styles.IndentGuide.FontName = "Verdana";
            // 
            // 
            // 
            this.ScintillaControl.Styles.LastPredefined.FontName = "Verdana";
            // 
            // 
            // 
            this.ScintillaControl.Styles.LineNumber.FontName = "Verdana";
            // 
            // 
            // 
            this.ScintillaControl.Styles.Max.FontName = "Verdana";
            this.ScintillaControl.TabIndex = 6;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.undoToolStripMenuItem,
            this.redoToolStripMenuItem,
            this.toolStripMenuItem1,
            this.cutToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.toolStripMenuItem2,
            this.selectAllToolStripMenuItem,
            this.toolStripMenuItem3});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.ShowImageMargin = false;
            this.contextMenuStrip1.Size = new System.Drawing.Size(70, 176);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // undoToolStripMenuItem
            // 
            this.undoToolStripMenuItem.Name = "undoToolStripMenuItem";
            this.undoToolStripMenuItem.Size = new System.Drawing.Size(69, 22);
            this.undoToolStripMenuItem.Text = "撤销";
            // 
            // redoToolStripMenuItem
            // 
            this.redoToolStripMenuItem.Name = "redoToolStripMenuItem";
            this.redoToolStripMenuItem.Size = new System.Drawing.Size(69, 22);
            this.redoToolStripMenuItem.Text = "重做";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(66, 6);
            // 
            // cutToolStripMenuItem
            // 
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.Size = new System.Drawing.Size(69, 22);
            this.cutToolStripMenuItem.Text = "剪切";
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(69, 22);
            this.copyToolStripMenuItem.Text = "复制";
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.Size = new System.Drawing.Size(69, 22);
            this.pasteToolStripMenuItem.Text = "粘贴";
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(69, 22);
            this.deleteToolStripMenuItem.Text = "删除";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(66, 6);
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            this.selectAllToolStripMenuItem.Size = new System.Drawing.Size(69, 22);
            this.selectAllToolStripMenuItem.Text = "全选";
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(66, 6);
            // 
            // TxbError
            // 
            this.TxbError.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TxbError.Location = new System.Drawing.Point(0, 0);
            this.TxbError.Multiline = true;
            this.TxbError.Name = "TxbError";
            this.TxbError.Size = new System.Drawing.Size(754, 68);
            this.TxbError.TabIndex = 0;
            // 
            // LuaMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(754, 502);
            this.Controls.Add(this.toolStripContainer1);
            this.Controls.Add(this.msTopMenu);
            this.Name = "LuaMainForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "XML Lua脚本";
            this.Load += new System.EventHandler(this.LuaMainForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LuaMainForm_FormClosing);
            this.msTopMenu.ResumeLayout(false);
            this.msTopMenu.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ScintillaControl)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        /// <summary>
        /// InitializeComponent must run first, because InitEditor sets properties on controls and
        /// hooks events on controls that it creates.
        /// </summary>
        public LuaMainForm()
        {
            InitializeComponent();
            InitEditor();
        }
        /// <summary>
        /// Gives callers direct access to the editor control, so they can change text, styles or
        /// events without going through this form.
        /// </summary>
        public Scintilla GetScintillaControl()
        {
            return ScintillaControl;
        }

        /// <summary>
        /// Shows a message in the lower pane and locks that pane against editing.
        /// </summary>
        public void SetErrorText(string errorText)
        {
            TxbError.Text = errorText;
            TxbError.ReadOnly = true;
        }
        #region Method 代码编辑
        /// <summary>
        /// Configures the editor after the designer code has run. It hooks the right-click menu
        /// items, which the designer leaves without Click handlers, and sets up the margins, the
        /// Lua lexer, auto-completion and the event handlers.
        /// </summary>
        public void InitEditor()
        {
            // Turns off Scintilla's built-in popup menu so that contextMenuStrip1, attached in the
            // designer, is the only right-click menu.
            ScintillaControl.NativeInterface.UsePopUp(false);
            undoToolStripMenuItem.Click += new EventHandler(tsbtnUndo_Click);
            redoToolStripMenuItem.Click += new EventHandler(tsbtnRedo_Click);
            cutToolStripMenuItem.Click += new EventHandler(tsbtnCut_Click);
            copyToolStripMenuItem.Click += new EventHandler(tsbtnCopy_Click);
            pasteToolStripMenuItem.Click += new EventHandler(tsbtnPaste_Click);
            deleteToolStripMenuItem.Click += new EventHandler(deleteToolStripMenuItem_Click);
            selectAllToolStripMenuItem.Click += new EventHandler(tsbtnSelectAll_Click);
            // Margin 0 shows symbols such as the bookmark markers from AddOrDeleteMark, margin 1
            // shows line numbers, margin 2 is a 20-pixel strip, and margins 3 and 4 are hidden by
            // a width of 0.
            ScintillaControl.Margins.Margin0.Width = 20;
            ScintillaControl.Margins.Margin0.Type = MarginType.Symbol;
            ScintillaControl.Margins.Margin1.Width = 25;
            ScintillaControl.Margins.Margin1.Type = MarginType.Number;
            ScintillaControl.Margins.Margin2.Width = 20;
            ScintillaControl.Margins.Margin3.Width = 0;
            ScintillaControl.Margins.Margin4.Width = 0;
            ScintillaControl.Margins.FoldMarginColor = this.ScintillaControl.BackColor;
            ScintillaControl.IsBraceMatching = true;
            tsmiEdit.DropDownOpening += new EventHandler(tsmiEdit_DropDownOpening);
            ScintillaControl.SelectionChanged += new EventHandler(ScintillaControl_SelectionChanged);
            ScintillaControl.TextChanged += new EventHandler<EventArgs>(ScintillaControl_TextChanged);
            // The Lua lexer settings are read from CodeEditor\bellato.xml under the application's
            // startup folder.
            ScintillaControl.ConfigurationManager.CustomLocation = System.Windows.Forms.Application.StartupPath +
                                                                    "\\CodeEditor\\bellato.xml";
            ScintillaControl.ConfigurationManager.Language = "lua";
            // Completion is case-insensitive, closes when nothing matches, and replaces the rest
            // of the word under the caret when an item is accepted.
            ScintillaControl.AutoComplete.AutoHide = true;
            ScintillaControl.AutoComplete.CancelAtStart = true;
            ScintillaControl.AutoComplete.AutomaticLengthEntered = true;
            ScintillaControl.AutoComplete.DropRestOfWord = true;
            ScintillaControl.AutoComplete.IsCaseSensitive = false;
            ScintillaControl.AutoComplete.SingleLineAccept = true;
            ScintillaControl.AutoComplete.MaxHeight = 10;
            ScintillaControl.CharAdded += new EventHandler<CharAddedEventArgs>(scintilla_CharAdded);
            ScintillaControl.PreviewKeyDown += new PreviewKeyDownEventHandler(ScintillaControl_PreviewKeyDown);
            // "###" goes in at index 0 as a sentinel. scintilla_CharAdded treats a selected index
            // below 1 as "no real entry matched".
            ScintillaControl.AutoComplete.List.Insert(0, "###");
			// The order must be set before sorting; with the default None, Compare returns 0 for
			// every pair and the sort gives no reliable order.
			m_Sorter.SortingOrder = System.Windows.Forms.SortOrder.Ascending;
            // Among names that start with letters or digits, "###" sorts first because '#' is
            // below them, and names starting with "_" are sorted after it, so the sentinel stays
            // at index 0.
            ScintillaControl.AutoComplete.List.Sort(m_Sorter);
            SetButtonEnable();
            TxbError.Font = new System.Drawing.Font(this.ScintillaControl.Font, System.Drawing.FontStyle.Bold);
        }
        private void genTargetScopeToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void TargetScopeForm_GenerateScopeEvent(object sender, EventArgs e)
        {

        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteSelection();
        }

        public void InitScript(XmlNode xmlNode)
        {
        }
        public void InitScript(string functionName)
        {
        }

        private void luaTreePanel1_MouseDown(object sender, MouseEventArgs e)
        {
        }
        public void GotoLine(string executeLuaName)
        {
        }

        /// <summary>
        /// Never returns: it polls every 100 ms, so it must run on its own thread, and calling it
        /// on the UI thread would freeze the window. When the modified flag is set, it clears the
        /// flag and queues GetFunction through BeginInvoke, which needs a created window handle.
        /// </summary>
        public void CheckFunctionLoop()
        {
            while (true)
            {
                if (m_hasModify4GetFunction)
                {
                    // Negating the flag while it is true sets it to false, so later edits can
                    // raise it again.
                    m_hasModify4GetFunction = !m_hasModify4GetFunction;
                    if (readToCheck && IsHandleCreated)
                        BeginInvoke(new GetFunctionDelegate(GetFunction));
                }
                Thread.Sleep(100);
            }
        }
      
        public void GetFunction()
        {
        }

        /// <summary>
        /// Handles every editor text change. The first change is ignored, and each later one marks
        /// the window modified, asks the polling thread for a GetFunction refresh and refreshes the
        /// button state.
        /// </summary>
        private void ScintillaControl_TextChanged(object sender, EventArgs e)
        {
            if (IsInitialize())
            {
                return;
            }
            m_hasModify4GetFunction = true;
            SetModify(true);
            SetButtonEnable();
        }

        /// <summary>
        /// Returns true exactly once, for the first call, and false afterwards. The first
        /// TextChanged, such as the one from loading the initial text, is therefore not counted as
        /// a user edit.
        /// </summary>
        private bool IsInitialize()
        {
            if (!isInitText)
            {
                isInitText = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Changes the state only on a real transition. True appends "*" to the title and enables
        /// Save. False removes the last title character, which the earlier true call added, and
        /// disables Save.
        /// </summary>
        public void SetModify(bool modify)
        {
            // This guard keeps false from trimming the title unless a "*" was appended first, and
            // keeps true from adding a second "*".
            if (modify == isModify)
                return;
            isModify = modify;
            if (modify)
            {
                Text += "*";
                tsmiSubmit.Enabled = true;
            }
            else
            {
                Text = Text.Remove(Text.Length - 1);
                tsmiSubmit.Enabled = false;
            }

        }

        private void ScintillaControl_SelectionChanged(object sender, EventArgs e)
        {
            SetButtonEnable();
        }
        public void SetButtonEnable()
        {
        }
        #endregion
        #region Method 通调

        /// <summary>
        /// Reads or replaces the whole editor text.
        /// </summary>
        public string CodeText
        {
            get
            {
                return ScintillaControl.Text;
            }
            set
            {
                ScintillaControl.Text = value;
                // Clears the undo history so that Undo cannot step back past newly loaded text.
                ScintillaControl.UndoRedo.EmptyUndoBuffer();
                SetButtonEnable();
            }
        }
        #endregion
        #region Codeや猭
        /// <summary>
        /// Rebuilds the whole Edit menu each time it opens, so the Undo, Redo and Paste items take
        /// their enabled state from the editor at that moment. The old items are cleared first so
        /// entries are not duplicated.
        /// </summary>
        private void tsmiEdit_DropDownOpening(object sender, EventArgs e)
        {
            SuspendLayout();
            tsmiEdit.DropDownItems.Clear();
            ToolStripMenuItem tsmiUndo = new ToolStripMenuItem();
            ToolStripMenuItem tsmiRedo = new ToolStripMenuItem();
            ToolStripSeparator toolStripSeparator1 = new ToolStripSeparator();
            ToolStripMenuItem tsmiCut = new ToolStripMenuItem();
            ToolStripMenuItem tsmiCopy = new ToolStripMenuItem();
            ToolStripMenuItem tsmiPaste = new ToolStripMenuItem();
            ToolStripSeparator toolStripSeparator2 = new ToolStripSeparator();
            ToolStripMenuItem tsmiFind = new ToolStripMenuItem();
            ToolStripMenuItem tsmiFindNext = new ToolStripMenuItem();
            ToolStripMenuItem tsmiReplace = new ToolStripMenuItem();
            ToolStripSeparator toolStripSeparator3 = new ToolStripSeparator();
            ToolStripMenuItem tsmiToLine = new ToolStripMenuItem();
            ToolStripSeparator toolStripSeparator4 = new ToolStripSeparator();
            ToolStripMenuItem tsmiSelectNone = new ToolStripMenuItem();
            ToolStripMenuItem tsmiSelectAll = new ToolStripMenuItem();
            ToolStripSeparator toolStripSeparator5 = new ToolStripSeparator();
            ToolStripMenuItem tsmiIndentAndOutdent = new ToolStripMenuItem();
            ToolStripMenuItem tsmiMark = new ToolStripMenuItem();
            // 
            // tsmiUndo
            // 
            tsmiUndo.Name = "tsmiUndo";
            tsmiUndo.Size = new System.Drawing.Size(112, 22);
            tsmiUndo.Text = "撤消(&U)   Ctrl + Z";
            // Enabled only while the editor has something to undo; Redo and Paste below follow the
            // same pattern for redo history and clipboard content.
            tsmiUndo.Enabled = ScintillaControl.UndoRedo.CanUndo;
            tsmiUndo.Click += new EventHandler(tsbtnUndo_Click);
            // 
            // tsmiRedo
            // 
            tsmiRedo.Name = "tsmiRedo";
            tsmiRedo.Size = new System.Drawing.Size(112, 22);
            tsmiRedo.Text = "重做(&R)   Ctrl + Y";
            tsmiRedo.Enabled = ScintillaControl.UndoRedo.CanRedo;
            tsmiRedo.Click += new EventHandler(tsbtnRedo_Click);
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator1.Name = "toolStripSeparator2";
            toolStripSeparator1.Size = new System.Drawing.Size(109, 6);
            // 
            // tsmiCut
            // 
            tsmiCut.Name = "tsmiCut";
            tsmiCut.Size = new System.Drawing.Size(112, 22);
            tsmiCut.Text = "剪切(&T)   Ctrl + X";
            tsmiCut.Click += new EventHandler(tsbtnCut_Click);
            // 
            // tsmiCopy
            // 
            tsmiCopy.Name = "tsmiCopy";
            tsmiCopy.Size = new System.Drawing.Size(112, 22);
            tsmiCopy.Text = "复制(C)   Ctrl + C";
            tsmiCopy.Click += new EventHandler(tsbtnCopy_Click);
            // 
            // tsmiPaste
            // 
            tsmiPaste.Name = "tsmiPaste";
            tsmiPaste.Size = new System.Drawing.Size(112, 22);
            tsmiPaste.Text = "粘贴(&V)   Ctrl + V";
            tsmiPaste.Enabled = ScintillaControl.Clipboard.CanPaste;
            tsmiPaste.Click += new EventHandler(tsbtnPaste_Click);
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator2.Name = "toolStripSeparator3";
            toolStripSeparator2.Size = new System.Drawing.Size(109, 6);
            // 
            // tsmiFind
            // 
            tsmiFind.Name = "tsmiFind";
            tsmiFind.Size = new System.Drawing.Size(112, 22);
            tsmiFind.Text = "查找(&F)   Ctrl + F";
            tsmiFind.Click += new EventHandler(tsbtnFind_Click);
            // 
            // tsmiFineNext
            // 
            tsmiFindNext.Name = "tsmiFineNext";
            tsmiFindNext.Size = new System.Drawing.Size(112, 22);
            tsmiFindNext.Text = "查找下一个   F3";
            tsmiFindNext.Click += new EventHandler(tsbtnFineNext_Click);
            // 
            // tsmiReplace
            // 
            tsmiReplace.Name = "tsmiReplace";
            tsmiReplace.Size = new System.Drawing.Size(112, 22);
            tsmiReplace.Text = "替换(&H)   Ctrl + H";
            tsmiReplace.Click += new EventHandler(tsbtnReplace_Click);
            // 
            // toolStripSeparator4
            // 
            toolStripSeparator3.Name = "toolStripSeparator4";
            toolStripSeparator3.Size = new System.Drawing.Size(109, 6);
            // 
            // tsmiToLine
            // 
            tsmiToLine.Name = "tsmiToLine";
            tsmiToLine.Size = new System.Drawing.Size(112, 22);
            tsmiToLine.Text = "转到行(&G)   Ctrl + G";
            tsmiToLine.Click += new EventHandler(tsbtnToLine_Click);
            // 
            // toolStripSeparator5
            // 
            toolStripSeparator4.Name = "toolStripSeparator5";
            toolStripSeparator4.Size = new System.Drawing.Size(109, 6);
            // 
            // tsmiSelectNone
            // 
            tsmiSelectNone.Name = "tsmiEscape";
            tsmiSelectNone.Size = new System.Drawing.Size(112, 22);
            tsmiSelectNone.Text = "取消选中状态   Escape";
            tsmiSelectNone.Click += new EventHandler(tsbtnEscape_Click);
            // 
            // tsmiSelectAll
            // 
            tsmiSelectAll.Name = "tsmiSelectAll";
            tsmiSelectAll.Size = new System.Drawing.Size(112, 22);
            tsmiSelectAll.Text = "全选   Ctrl + A";
            tsmiSelectAll.Click += new EventHandler(tsbtnSelectAll_Click);
            // 
            // toolStripSeparator6
            // 
            toolStripSeparator5.Name = "toolStripSeparator6";
            toolStripSeparator5.Size = new System.Drawing.Size(109, 6);
            // 
            // tsmiIndentAndOutdent
            // 
            tsmiIndentAndOutdent.Name = "tsmiIndentAndOutdent";
            tsmiIndentAndOutdent.Size = new System.Drawing.Size(112, 22);
            tsmiIndentAndOutdent.Text = "缩进";
            // 
            // tsmiMark
            // 
            tsmiMark.Name = "tsmiMark";
            tsmiMark.Size = new System.Drawing.Size(112, 22);
            tsmiMark.Text = "书签(&K)";
            // Order here sets the menu order. The indent and bookmark submenus are filled in
            // below, after their parent items have been added.
            tsmiEdit.DropDownItems.AddRange(new ToolStripItem[]{
                                                  tsmiUndo,
                                                  tsmiRedo,    
                                                  toolStripSeparator1,                                     
                                                  tsmiCut,
                                                  tsmiCopy,
                                                  tsmiPaste,
                                                  toolStripSeparator2,
                                                  tsmiFind,
                                                  tsmiFindNext,  
                                                  tsmiReplace,
                                                  toolStripSeparator3,
                                                  tsmiToLine,
                                                  toolStripSeparator4,
                                                  tsmiSelectNone,
                                                  tsmiSelectAll,
                                                  toolStripSeparator5,
                                                 tsmiIndentAndOutdent,
                                                  tsmiMark});
            #region 玂
            ToolStripMenuItem tsmiOutdent = new ToolStripMenuItem();
            tsmiOutdent.Text = "向左缩进(选中状态) Shit + Tab";
            tsmiOutdent.Size = new System.Drawing.Size(112, 22);
            tsmiOutdent.Name = "tsmiOutdent";
            tsmiOutdent.Click += new EventHandler(tsbtnOutDent_Click);
            ToolStripMenuItem tsmiIndent = new ToolStripMenuItem();
            tsmiIndent.Text = "向右缩进   Tab";
            tsmiIndent.Name = "tsmiIndent";
            tsmiIndent.Size = new System.Drawing.Size(112, 22);
            tsmiIndent.Click += new EventHandler(tsbtnIndent_Click);
            // The indent submenu runs OutDent or InDent on every line that the selection touches.
            tsmiIndentAndOutdent.DropDownItems.AddRange(new ToolStripItem[] { tsmiOutdent, tsmiIndent });
            #endregion
            #region ボ
            ToolStripMenuItem tsmiPreMark = new ToolStripMenuItem();
            tsmiPreMark.Text = "上一个书签   Shit + F2";
            tsmiPreMark.Name = "tsmiPreMark";
            tsmiPreMark.Size = new System.Drawing.Size(112, 22);
            tsmiPreMark.Click += new EventHandler(tsbtnPreMark_Click);
            ToolStripMenuItem tsmiNextMark = new ToolStripMenuItem();
            tsmiNextMark.Text = "下一个书签      F2";
            tsmiNextMark.Name = "tsmiNextMark";
            tsmiNextMark.Size = new System.Drawing.Size(112, 22);
            tsmiNextMark.Click += new EventHandler(tsbtnNextMark_Click);
            ToolStripMenuItem tsmiDeleteAddMark = new ToolStripMenuItem();
            tsmiDeleteAddMark.Text = "添加/删除书签     Ctrl + F2";
            tsmiDeleteAddMark.Name = "tsmiDeleteAddMark";
            tsmiDeleteAddMark.Size = new System.Drawing.Size(112, 22);
            tsmiDeleteAddMark.Click += new EventHandler(tsbtnAddOrDeleteMark_Click);
            // The bookmark submenu steps between marker lines or toggles a marker on the current
            // line.
            tsmiMark.DropDownItems.AddRange(new ToolStripItem[] { tsmiPreMark, tsmiNextMark, tsmiDeleteAddMark });
            #endregion
            ResumeLayout();

            PerformLayout();
        }

        #endregion


        /// <summary>
        /// Opens auto-complete when the typed character, lower-cased, is in charList; typing "B",
        /// for example, is checked as "b". When the list's selected index is below 1, meaning
        /// nothing past the "###" sentinel matched, the list is closed straight away, so it stays
        /// open only when a real candidate is selected.
        /// </summary>
        private void scintilla_CharAdded(object sender, CharAddedEventArgs e)
        {
            Scintilla sci = sender as Scintilla;
            string content = charList;

            if (content.IndexOf(e.Ch.ToString().ToLower()) != -1)
            {
                sci.AutoComplete.Show();
                if (sci.AutoComplete.SelectedIndex < 1)
                    sci.AutoComplete.Cancel();
            }
        }

        /// <summary>
        /// Alt+Right opens the auto-complete list on demand. Unlike typing, it does not check the
        /// selected index afterwards.
        /// </summary>
        private void ScintillaControl_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {

            if (e.Alt && e.KeyCode == Keys.Right)
            {
                Scintilla sci = sender as Scintilla;
                sci.AutoComplete.Show();
            }
        }

        /// <summary>
        /// Chooses the auto-complete list from the text before the caret. It walks back one
        /// character at a time to the nearest double quote on the current line, drops the quote,
        /// and cuts at the last dot. For a line ending in SetText("Dlg.Btn, it collects "Dlg.Btn"
        /// and looks up "Dlg". Tables are tried in a fixed order, and the first hit supplies the
        /// list.
        /// </summary>
        private void ChangeAutoCompleteList()
        {
            string str = string.Empty;
            {
                int tmpLength = ScintillaControl.CurrentPos;
                // Each step prepends the character just before tmpLength. If no quote is found,
                // str grows to the text back to the line start.
                while (tmpLength >= ScintillaControl.Lines.Current.StartPosition)
                {
                    int tmpLength2 = tmpLength - 1;
                    str = ScintillaControl.GetRange(tmpLength2, tmpLength).Text + str;
                    if (str.Contains("\""))
                    {
                        // The quote is the first character because characters are prepended, so
                        // removing index 0 leaves only the text after it.
                        str = str.Remove(0, 1);
                        break;
                    }
                    tmpLength = tmpLength2;
                }
            }
            if (str.LastIndexOf(".") != -1)
            {
                // Everything before the final dot becomes the lookup key. A string with no dot is
                // used whole.
                str = str.Substring(0, str.LastIndexOf("."));
            }
            if (m_sub_splitterWndIDDic.ContainsKey(str))
            {
                // The stored list itself is changed and then handed to the control, so the
                // sentinel and the sort order persist in m_sub_splitterWndIDDic for later lookups.
                var fullList = m_sub_splitterWndIDDic[str];
                if(!fullList.Contains("###"))
                    fullList.Insert(0,"###");
                fullList.Sort(m_Sorter);
                ScintillaControl.AutoComplete.List = fullList;
                return ;
            }
            if (m_splitterWndIDDic.ContainsKey(str))
            {
				var fullList = m_splitterWndIDDic[str];				
                if(!fullList.Contains("###"))
                    fullList.Insert(0,"###");
				
                fullList.Sort(m_Sorter);
                ScintillaControl.AutoComplete.List = fullList;
                return ;
            }

            if (m_inEventDialogNameList.Contains(str))
            {
				// Here the list is sorted before the sentinel is added, so "###" is forced to
				// index 0 whatever the other names start with.
				var fullList= GetInEventDialogControlName(str);
                fullList.Sort(m_Sorter);
				if(!fullList.Contains("###"))
				   fullList.Insert(0,"###");
				
                ScintillaControl.AutoComplete.List = fullList;
                return;
            }
			#region ￥矪điㄧ计
            // Merges every name list in the inner dictionary, including the "controlevent" list
            // itself, and then appends the names returned for each controlevent entry. Duplicates
            // are kept.
            if (m_controlNameDic.ContainsKey(str))
            {
                List<string> tmpList = new List<string>();
                foreach (List<string> l in m_controlNameDic[str].Values)
                {
                    foreach (string nameStr in l)
                    {
                        tmpList.Add(nameStr);
                    }
                }
                if (m_controlNameDic[str].ContainsKey("controlevent"))
                {
                    List<string> controlEvnetList = m_controlNameDic[str]["controlevent"];
                    foreach (string s in controlEvnetList)
                    {
                        tmpList.AddRange(getControlEventControlName(s));
                    }
                }
                tmpList.Sort(m_Sorter);
				if(!tmpList.Contains("###"))
				   tmpList.Insert(0,"###");
				
                ScintillaControl.AutoComplete.List = tmpList;
                return;
            }
			#endregion
			// No table matched, so the shared fallback list is shown; it is used as is, with no
			// sentinel added and no sort.
			ScintillaControl.AutoComplete.List = autoCompleteListFromXml; 
        }


        /// <summary>
        /// Jumps to the line of the next bookmark marker, if there is one. FindNextMarker is called
        /// a second time to read its line number. If there is no marker, nothing moves.
        /// </summary>
        public void FindNextMark()
        {
            if (ScintillaControl.Markers.FindNextMarker() != null)
            {
                int lines = ScintillaControl.Markers.FindNextMarker().Number;
                ScintillaControl.GoTo.Line(lines);
            }

        }

        public void FindPreMark()
        {
            if (ScintillaControl.Markers.FindPreviousMarker() != null)
            {
                int lines = ScintillaControl.Markers.FindPreviousMarker().Number;
                ScintillaControl.GoTo.Line(lines);
            }

        }

        /// <summary>
        /// A marker mask of 0 on the selection's starting line means that the line has no markers.
        /// Marker 1 is then added to the current line; otherwise it is removed, so repeated calls
        /// toggle it.
        /// </summary>
        public void AddOrDeleteMark()
        {
            int lines = ScintillaControl.Selection.Range.StartingLine.Number;
            int markerDex = ScintillaControl.Markers.GetMarkerMask(lines);
            if (markerDex == 0)
                ScintillaControl.Lines.Current.AddMarker(1);
            else
                ScintillaControl.Lines.Current.DeleteMarker(1);

        }

        /// <summary>
        /// Adds 4 columns of indentation to each line from the first to the last selected line,
        /// inclusive. A line at 8 moves to 12. With no selection, only the caret line changes.
        /// </summary>
        public void InDent()
        {
            int startline = ScintillaControl.Selection.Range.StartingLine.Number;
            int endline = ScintillaControl.Selection.Range.EndingLine.Number;
            for (int i = startline; i <= endline; i++)
            {
                int previousIndent = ScintillaControl.NativeInterface.GetLineIndentation(i);
                ScintillaControl.NativeInterface.SetLineIndentation(i, previousIndent + 4);
            }
        }

        /// <summary>
        /// Removes 4 columns from each selected line, inclusive, reading each line's current
        /// indentation first. A line at 8 moves to 4.
        /// </summary>
        public void OutDent()
        {
            int startline = ScintillaControl.Selection.Range.StartingLine.Number;
            int endline = ScintillaControl.Selection.Range.EndingLine.Number;
            for (int i = startline; i <= endline; i++)
            {
                int previousIndent = ScintillaControl.NativeInterface.GetLineIndentation(i);
                ScintillaControl.NativeInterface.SetLineIndentation(i, previousIndent - 4);
            }
        }

        public void SelectNone()
        {

            ScintillaControl.Selection.SelectNone();
        }


        public void SelectAll()
        {
            ScintillaControl.Selection.SelectAll();
        }


        public void Goto()
        {

            ScintillaControl.GoTo.ShowGoToDialog();
        }


        public void ShowReplace()
        {
            ScintillaControl.FindReplace.ShowReplace();
        }


        public void FindNext()
        {
            ScintillaControl.FindReplace.Window.FindNext();
        }


        public void ShowFind()
        {
            ScintillaControl.FindReplace.ShowFind();
        }


        public void Undo()
        {
            ScintillaControl.UndoRedo.Undo();
        }


        public void Redo()
        {
            ScintillaControl.UndoRedo.Redo();
        }


        public void Cut()
        {
            ScintillaControl.Clipboard.Cut();
        }
        public void DeleteSelection()
        {
            ScintillaControl.Selection.Clear();
        }
        public void Paste()
        {
            ScintillaControl.Clipboard.Paste();
        }


        public void Copy()
        {

            ScintillaControl.Clipboard.Copy();
        }

        private void tsbtnSave_Click(object sender, EventArgs e)
        {
        }
        private void tsbtnCut_Click(object sender, EventArgs e)
        {
            Cut();
        }

        private void tsbtnCopy_Click(object sender, EventArgs e)
        {
            Copy();
        }
        private void tsbtnPaste_Click(object sender, EventArgs e)
        {
            Paste();
        }
        private void tsbtnUndo_Click(object sender, EventArgs e)
        {
            Undo();
        }

        private void tsbtnRedo_Click(object sender, EventArgs e)
        {
            Redo();
        }

        private void tsbtnFind_Click(object sender, EventArgs e)
        {
            ShowFind();
        }

        private void tsbtnFineNext_Click(object sender, EventArgs e)
        {
            FindNext();
        }

        private void tsbtnReplace_Click(object sender, EventArgs e)
        {
            ShowReplace();
        }

        private void tsbtnSelectAll_Click(object sender, EventArgs e)
        {
            SelectAll();
        }
        private void tsbtnToLine_Click(object sender, EventArgs e)
        {
            Goto();
        }
        private void tsbtnEscape_Click(object sender, EventArgs e)
        {
            SelectNone();
        }
        private void tsbtnOutDent_Click(object sender, EventArgs e)
        {
            OutDent();
        }

        private void tsbtnIndent_Click(object sender, EventArgs e)
        {
            InDent();
        }
        private void tsbtnAddOrDeleteMark_Click(object sender, EventArgs e)
        {
            AddOrDeleteMark();
        }

        private void tsbtnPreMark_Click(object sender, EventArgs e)
        {
            FindPreMark();
        }

        private void tsbtnNextMark_Click(object sender, EventArgs e)
        {
            FindNextMark();
        }

        /// <summary>
        /// Sets No as the dialog result and then closes the form, which still goes through
        /// LuaMainForm_FormClosing.
        /// </summary>
        private void tsmiExit_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.No;
            this.Close();
        }

        /// <summary>
        /// Shows an open dialog filtered on the given extension; "lua" gives "lua
        /// Files(*.lua)|*.lua|All Files(*.*)|*.*". The file is read as UTF-8 into CodeText, which
        /// also clears the undo history.
        /// </summary>
        public void ReadFileToText(string type)
        {
            ofd.Filter = type + " Files(*." + type + ")|*." + type + "|All Files(*.*)|*.*";
            ofd.FilterIndex = 1;
            // The dialog does not require an existing file, so File.Exists below guards the open
            // and a typed name that does not exist is ignored.
            ofd.CheckFileExists = false;
            ofd.RestoreDirectory = true;

            if (ofd.ShowDialog() == DialogResult.OK && System.IO.File.Exists(ofd.FileName))
            {
                System.IO.FileStream fs = new System.IO.FileStream(ofd.FileName, System.IO.FileMode.Open);
                System.IO.StreamReader m_sr = new System.IO.StreamReader(fs, System.Text.Encoding.UTF8);
                this.CodeText = m_sr.ReadToEnd();
                m_sr.Dispose();
                fs.Dispose();
            }
        }
        /// <summary>
        /// Shows a save dialog with the same filter style and writes the editor text as UTF-8.
        /// FileMode.Create truncates an existing file, and Encoding.UTF8 makes the writer emit a
        /// byte-order mark first.
        /// </summary>
        public void SaveTextToFile(string type)
        {
            sfd.Filter = type + " Files(*." + type + ")|*." + type + "|All Files(*.*)|*.*";
            sfd.FilterIndex = 1;
            sfd.CheckFileExists = false;
            sfd.RestoreDirectory = true;
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                // The path is recorded before the file is written, so it is set even if opening or
                // writing the file then throws.
                savePath = sfd.FileName;
                System.IO.FileStream fs = new System.IO.FileStream(sfd.FileName, System.IO.FileMode.Create);
                System.IO.StreamWriter m_sr = new System.IO.StreamWriter(fs, System.Text.Encoding.UTF8);
                m_sr.Write(ScintillaControl.Text);
                m_sr.Dispose();
                fs.Dispose();
            }
        }

        private void tsmiInput_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Save As always uses the "lua" extension filter.
        /// </summary>
        private void tsmiOutPut_Click(object sender, EventArgs e)
        {
            SaveTextToFile("lua");
        }

      public string GetSelectedFunction()
        {
           
            return string.Empty;
        }

        /// <summary>
        /// Closing goes ahead only when saveChange returns true; a false result cancels the close
        /// and keeps the window open.
        /// </summary>
        private void LuaMainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!saveChange())
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Returning true lets every close go ahead.
        /// </summary>
        private bool saveChange()
        {
            return true;
        }

        private void tsmiLuaToJS_Click(object sender, EventArgs e)
        {
         

        }

        /// <summary>
        /// Indents brace-delimited text by putting tabs at the start of each line after a CRLF. The
        /// tab count is the number of "{" minus the number of "}" in the text before that line, one
        /// fewer when the line starts with "}". Thus "a{\r\nb\r\n}" becomes "a{\r\n\tb\r\n}".
        /// </summary>
        private string InsertTab(string str)
        {
            try
            {
                int index = 0;
                while (index != -1)
                {
                    // IndexOf returns -1 when no CRLF remains, which makes newIndex 1. A newIndex
                    // at or past the end means the last line is empty, so there is nothing to
                    // indent.
                    int newIndex = str.IndexOf("\r\n", index) + 2;
                    if (newIndex == 1 || newIndex >= str.Length)
                        break;
                    string temp = str.Substring(0, newIndex);
                    int startNum = System.Text.RegularExpressions.Regex.Matches(temp, "{").Count;
                    int endNum = System.Text.RegularExpressions.Regex.Matches(temp, "}").Count;
                    string insertString = string.Empty;
                    // A line that opens with "}" closes the current block, so it takes the depth
                    // of its opening line. A negative depth means the loops add no tabs.
                    if (str[newIndex].ToString() == "}")
                    {
                        for (int i = 0; i < startNum - endNum - 1; i++)
                        {
                            insertString += "\t";
                        }
                    }
                    else
                    {
                        for (int i = 0; i < startNum - endNum; i++)
                        {
                            insertString += "\t";
                        }
                    }
                    str = str.Insert(newIndex, insertString);
                    // The next search starts at the inserted tabs, which contain no CRLF, so each
                    // line break is handled once.
                    index = newIndex;
                }
                return str;
            }
            catch (Exception e)
            {
                // On any exception the text is shown in a message box and an empty string is
                // returned, not a partly indented one.
                BaseMessageBox.Show(e.ToString());
                return string.Empty;
            }
        }

        /// <summary>
        /// Queues GetFunction through BeginInvoke so that it runs on the UI thread after the Load
        /// handler returns.
        /// </summary>
        private void LuaMainForm_Load(object sender, EventArgs e)
        {
            BeginInvoke(new GetFunctionDelegate(GetFunction));
        }


        private List<string> GetFirstProperty()
        {
            List<string> controlNameList = new List<string>();
           

            return controlNameList;
        }


        private delegate void GetFunctionDelegate();

        private void GetInEventDialogNameList()
        {
        }
        private List<string> getControlEventControlName(string controlEventName)
        {
            List<string> controlNameList = new List<string>();
            return controlNameList;
        }
        private List<string> GetInEventDialogControlName(string inEventDialogName)
        {
            List<string> controlNameList = new List<string>();
            return controlNameList;
        }

        /// <summary>
        /// Collects control names from a custom event: one name per button, with ButtonID preferred
        /// over Name; each named label; and, per condition, either a single name or both the
        /// condition's name and its label's name. Null or empty lists are skipped, blank names are
        /// dropped, and duplicates are kept.
        /// </summary>
        private List<string> getControlName(CustomEvent customEvent)
        {
            List<string> controlNameList = new List<string>();
            if (customEvent.ButtonList != null && customEvent.ButtonList.Count > 0)
            {
                foreach (ControlEventButton button in customEvent.ButtonList)
                {
                    if (!string.IsNullOrEmpty(button.ButtonID))
                    {
                        controlNameList.Add(button.ButtonID);
                    }
                    else if (!string.IsNullOrEmpty(button.Name))
                    {
                        controlNameList.Add(button.Name);
                    }
                }
            }
            if (customEvent.LabelList != null && customEvent.LabelList.Count > 0)
            {
                foreach (EventCondition eventCondition in customEvent.LabelList)
                {
                    if (!string.IsNullOrEmpty(eventCondition.Name))
                    {
                        controlNameList.Add(eventCondition.Name);
                    }
                }
            }
            if (customEvent.Condition != null && customEvent.Condition.Count > 0)
            {
                foreach (EventCondition eventCondition in customEvent.Condition)
                {
                    // Conditions with DisplayType 10 or 16 give one name, ControlName first and
                    // Name as the fallback. Other conditions may give both Name and Label.Name.
                    if (eventCondition.DisplayType == 10 || eventCondition.DisplayType == 16)
                    {
                        if (!string.IsNullOrEmpty(eventCondition.ControlName))
                        {
                            controlNameList.Add(eventCondition.ControlName);
                        }
                        else if (!string.IsNullOrEmpty(eventCondition.Name))
                        {
                            controlNameList.Add(eventCondition.Name);
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(eventCondition.Name))
                        {
                            controlNameList.Add(eventCondition.Name);
                        }
                        if (eventCondition.Label != null && !string.IsNullOrEmpty(eventCondition.Label.Name))
                        {
                            controlNameList.Add(eventCondition.Label.Name);
                        }
                    }
                }
            }
            return controlNameList;
        }


        /// <summary>
        /// Empties every auto-complete table and the fallback list. The lists handed to the editor
        /// earlier may be these same objects, so a list already shown is emptied too.
        /// </summary>
        private void ClearAutoComplete()
        {
            if (m_sub_splitterWndIDDic != null)
            {
                m_sub_splitterWndIDDic.Clear();
             
            }
            if (m_splitterWndIDDic != null)
            {
                m_splitterWndIDDic.Clear();
            
            }
            if (autoCompleteListFromXml != null)
            {
                autoCompleteListFromXml.Clear();
            
            }
            if (m_controlNameDic != null)
            {
                m_controlNameDic.Clear();
            
            }
            if (m_inEventDialogNameList != null)
            {
                m_inEventDialogNameList.Clear();
            
            }
        }



        /// <summary>
        /// Refreshes the right-click menu each time it opens. Undo and Redo follow the undo
        /// history, Cut, Copy and Delete need a non-empty selection, and Paste needs clipboard
        /// content.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            undoToolStripMenuItem.Enabled = ScintillaControl.UndoRedo.CanUndo;
            redoToolStripMenuItem.Enabled = ScintillaControl.UndoRedo.CanRedo;
            cutToolStripMenuItem.Enabled = ScintillaControl.Selection.Length != 0;
            copyToolStripMenuItem.Enabled = ScintillaControl.Selection.Length != 0;
            deleteToolStripMenuItem.Enabled = ScintillaControl.Selection.Length != 0;
            pasteToolStripMenuItem.Enabled = ScintillaControl.Clipboard.CanPaste;
        }

        private void GenControlPropertyStringToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        #region 肚计伐セ

        /// <summary>
        /// Orders completion names so that names beginning with "_" come after all others. Other
        /// pairs are compared case-insensitively, so "btnOk" and "BtnOk" compare equal. The result
        /// is flipped for Descending, and every pair compares equal while the order is None.
        /// </summary>
        public class AutoCompleteStringListSorter : IComparer<string>
        {
            private SortOrder OrderOfSort;
            private System.Collections.CaseInsensitiveComparer ItemComparer;

            public AutoCompleteStringListSorter()
            {
                OrderOfSort = SortOrder.None;
                ItemComparer = new System.Collections.CaseInsensitiveComparer();
            }

            public int Compare(string x, string y)
            {
                int compareResult = 0;
                var v1 = x;
                var v2 = y;
                try
                {
                    #region うΩ计Τ肚包Α肚恨﹈肚
                    // "_init" against "Btn" gives 1, so "_init" sorts later; the reverse pair
                    // gives -1. Only when both or neither start with "_" does the case-insensitive
                    // comparer decide.
                    if (v1.StartsWith("_") && !v2.StartsWith("_"))
                    {
                        compareResult = 1;
                    }
                    else if (!v1.StartsWith("_") && v2.StartsWith("_"))
                    {
                        compareResult = -1;
                    }
                    else
                    {
                        compareResult = ItemComparer.Compare(v1, v2);
                    }
                    #endregion
                }
                catch (Exception e)
                {
                    // A null name makes StartsWith throw. The exception text is shown and
                    // compareResult stays 0, so that pair is treated as equal.
                    BaseMessageBox.Show(e.ToString(), "AutoCompleteListSorter");
                }
                // With None, the order the constructor sets, Compare returns 0 for every pair, so
                // SortingOrder must be set before sorting.
                if (OrderOfSort == SortOrder.Ascending)
                    return compareResult;
                else if (OrderOfSort == SortOrder.Descending)
                    return (-compareResult);
                else
                    return 0;
            }

            public SortOrder SortingOrder
            {
                get
                {
                    return OrderOfSort;
                }
                set
                {
                    OrderOfSort = value;
                }
            }
        }
        #endregion
    }
}
