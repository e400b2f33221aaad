/*
 * Hosts a Scintilla code editor for one workspace's Lua script, with a checkbox list of the
 * script's functions docked on the left. The same form also shows JavaScript produced by the
 * Lua-to-JS converter; Js mode skips the Lua editing aids. In Lua mode, keystrokes drive a custom
 * completion list and a parameter tip, both fed from the shared keyword dictionaries in
 * DesignView.Util.Strings. Two background loops, one polling every 200 ms and one every 20 ms,
 * watch flags set by the text, key and caret handlers. When an edited line looks like a
 * definition, they re-extract functions and variables under a shared lock, rebuild those
 * dictionaries as XML entries, and post UI updates back with BeginInvoke. Saving writes the text
 * into the workspace XML node and raises SaveChangeEvent; closing asks to save, and for Lua may
 * put the last saved text back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Dialogs
{
    /// <summary>
    /// Editor dialog whose constructor argument decides its mode. Lua mode wires completion, tips
    /// and change tracking. Js mode hides the converter menu and retitles the form.
    /// tsmiLuaToJS_Click creates a second, Js-mode instance of this same class to display converted
    /// output.
    /// </summary>
    public class LuaMainForm : Form
    {
        /// <summary>
        /// Matches a line that defines a function. One form assigns a function, "name [, name] =
        /// function(" or "name[...] = function(", possibly after "local". The other is "function
        /// name(...)". Leading spaces and dashes are allowed, so a commented-out definition such as
        /// "--function f(a)" also matches.
        /// </summary>
        private const string C_PREFIX_MORPHOLOGY = @"(((^((\s)*(-)*(\s)*(local)*[\w]+((\s)*(,)+(\s)*[\w]+(\s)*)*(\s)*[=]+)|(^(\s)*(-)*(\s)*(local)*(\s)*(\w)+(\[){1}.*(\]){1}(\s)*[=]+))(\s)*function(\s)*[(]+)|(^(\s)*(-)*(\s)*(local)*(\x09)*(\x20)*function(.)*(\w)+.*[(]+(\w)*.*[)]+))";
        /// <summary>
        /// Matches a line containing require after an optional dash, "local", tabs or spaces and
        /// any text. Both require("x") and local m = require("x") qualify.
        /// </summary>
        private const string C_PREFIX_Require = "^(-)??(local)??(\t)*( )*([\" \"].*|[\\s]*)require.*";
        /// <summary>
        /// Matches an assignment whose target does not start with "local", such as "a, b = 1" or
        /// "t.x = 2". The negative lookahead at the end rejects assignments whose value is a
        /// function, because C_PREFIX_MORPHOLOGY covers those.
        /// </summary>
        private const string C_PREFIX_GlobalVar = @"(^((\s)*(-)*(?!local)[\w]+((\s)*(,)+(\s)*[\w]+(\s)*)*(\s)*[=]+)|(^(\s)*(-)*(\s)*(?!local)(\s)*(\w)+([_.])*(\w)+(\s)*(?!\().{1}(.)?(\w)+(.)?.{1}(\s)*[=]+))(?!(\s)*function)";
        /// <summary>
        /// Same shape as C_PREFIX_GlobalVar, except that "local" is required before the target, as
        /// in "local n = 0". Assignments of a function are again excluded.
        /// </summary>
        private const string C_PREFIX_LocalVar = @"(^((\s)*(-)*(\s)*(local)+(\s)*[\w]+((\s)*(,)+(\s)*[\w]+(\s)*)*(\s)*[=]+)|(^(\s)*(-)*(\s)*(local)+(\s)*(\w)+([_.])*(\w)+(\s)*(?!\().{1}(.)?(\w)+(.)?.{1}(\s)*[=]+))(?!(\s)*function)";
        private const string C_PREFIX_PARA = @"^-*.@param ";
        /// <summary>
        /// The lazy quantifier still needs one dash, so this matches any line that begins with
        /// optional whitespace and a "-". In practice that is any comment line.
        /// </summary>
        private const string C_PREFIX_BRIEFDES = @"^(\s)*-{1,}?";
        /// <summary>
        /// Matches a line containing module after an optional dash, "local", tabs or spaces and any
        /// text.
        /// </summary>
        private const string C_PREFIX_Module = "^(-)*(local)??(\t)*( )*([\" \"].*|[\\s]*)module.*";
        /// <summary>
        /// Lower-cased key names are looked up as substrings of this string. A letter key such as
        /// "a" or the underscore is found, while names like "space" or "return" are not.
        /// </summary>
        private const string charList = "_abcdefghijklmnopqrstuvwxyz";
        /// <summary>
        /// Designer container that owns the context menu; it is disposed first in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip msTopMenu;
        private System.Windows.Forms.ToolStripMenuItem tsmiFile;
        private System.Windows.Forms.ToolStripMenuItem tsmiInput;
        private System.Windows.Forms.ToolStripMenuItem tsmiSubmit;
        private System.Windows.Forms.ToolStripMenuItem tsmiOutPut;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem tsmiExit;
        private System.Windows.Forms.ToolStripMenuItem tsmiEdit;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.ToolStrip tsTools;
        private System.Windows.Forms.ToolStripButton tsbtnSave;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton tsbtnCut;
        private System.Windows.Forms.ToolStripButton tsbtnCopy;
        private System.Windows.Forms.ToolStripButton tsbtnPaste;
        private System.Windows.Forms.ToolStripButton tsbtnUndo;
        private System.Windows.Forms.ToolStripButton tsbtnRedo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tsbtnFind;
        private System.Windows.Forms.ToolStripButton tsbtnFineNext;
        private System.Windows.Forms.ToolStripButton tsbtnReplace;
        private System.Windows.Forms.ToolStripButton tsbLocPrev;
        private System.Windows.Forms.ToolStripButton tsbLocNext;
        private System.Windows.Forms.ToolStripButton tsbtnSelectAll;
        private System.Windows.Forms.ToolStripButton tsbtnToLine;
        private System.Windows.Forms.ToolStripButton tsbtnEscape;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripButton tsbtnOutDent;
        private System.Windows.Forms.ToolStripButton tsbtnIndent;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton tsbtnAddOrDeleteMark;
        private System.Windows.Forms.ToolStripButton tsbtnPreMark;
        private System.Windows.Forms.ToolStripButton tsbtnNextMark;
        private System.Windows.Forms.ToolStripButton tsbtnGetControlPath;
        private System.Windows.Forms.ToolStripButton tsbtnGetControlProperty;
        private System.Windows.Forms.ToolStripButton tsbtnComment;
        private System.Windows.Forms.ToolStripButton tsbtnUnComment;
        private System.Windows.Forms.ToolStripButton tsbtnZoomIn;
        private System.Windows.Forms.ToolStripButton tsbtnZoomOut;
        private System.Windows.Forms.ToolStripButton tsbtnZoom;
        private System.Windows.Forms.ToolStripButton tsbtnprintView;
        private System.Windows.Forms.ToolStripButton tsbtnprint;
        private System.Windows.Forms.ToolStripButton tsbtnDeleteLine;
        private System.Windows.Forms.ToolStripButton tsbtnDeleteEmptyLine;
        private System.Windows.Forms.ToolStripButton tsbtnconfigEditor;
        private System.Windows.Forms.Splitter splitter1; 
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// The editor control. All text reads, edits, folding, markers and caret queries in this
        /// form go through it.
        /// </summary>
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
        private System.Windows.Forms.ToolStripMenuItem EscapeToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem genTargetScopeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem GenControlPropertyStringToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem foldMenuItem;
        private System.Windows.Forms.ToolStripMenuItem foldAllMenuItem;
        private System.Windows.Forms.ToolStripMenuItem unfoldAllMenuItem;
        /// <summary>
        /// Despite its prefix, this is the "outline" submenu of the context menu, holding the fold,
        /// fold-all and unfold-all items.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem tsbFolder;
        /// <summary>
        /// Backing delegate for SaveChangeEvent. tsbtnSave_Click invokes it with the saved XML node
        /// as sender.
        /// </summary>
        private EventHandler pm;
        /// <summary>
        /// Checkbox list of the script's functions. LV_ControlType_ItemCheck keeps at most one item
        /// checked, and the checked name is the one OriganlFunctionName tracks.
        /// </summary>
        private System.Windows.Forms.ListView LV_ControlType;
        /// <summary>
        /// The single column of LV_ControlType; panel1_SizeChanged keeps it 4 px narrower than the
        /// panel.
        /// </summary>
        private System.Windows.Forms.ColumnHeader FuncListView;
        /// <summary>
        /// Holds FunctionList and Funcnamelist, which map function names to start lines. InitEditor
        /// places it inside panel1 at 1×1 px, and the form uses its lists.
        /// </summary>
        private LuaTreePanel luaTreePanel1 = new LuaTreePanel();
        /// <summary>
        /// Set by InitScript(XmlNode) to the OnClick child of the node it was given, which is found
        /// or created there.
        /// </summary>
        private System.Xml.XmlNode onclickNode;

        /// <summary>
        /// Function names whose arguments are scope strings; InitKeyScopeTagList fills it. In
        /// ScintillaControl_KeyDown, when the text before "(" is one of these, the typed argument
        /// text becomes the completion filter.
        /// </summary>
        public List<string> KeyScopeTagList = new List<string>();
        /// <summary>
        /// Created lazily by GetTargetScope and reused until disposed. keyprocTabOrEnter reads
        /// IsDisposed on it, so it must exist before a WorkSpace item is committed.
        /// </summary>
        private TargetScopeForm targetScopeForm;
        /// <summary>
        /// Hover balloon with a 5 s timeout. It is hidden on MouseLeave and disposed after the form
        /// in Dispose.
        /// </summary>
        private StrategyStudio.CustomControls.Balloon balloon = new StrategyStudio.CustomControls.Balloon();
        /// <summary>
        /// Parameter tip shown near the caret by ScintillaControl_KeyDown while the user types call
        /// arguments.
        /// </summary>
        private StrategyStudio.CustomControls.BalloonTip tip = new StrategyStudio.CustomControls.BalloonTip();

        /// <summary>
        /// Must be set before saving, before InitScript(int, bool) and before GetTargetScope, since
        /// all of them read its ObjectXmlNode or WorkSpaceID.
        /// </summary>
        private global::UserDesign.SMGui.Common.WorkSpacePart m_CurrentWorkSpacePart;
        /// <summary>
        /// Text as last saved. saveChange writes it back into the XML node when the user declines
        /// to save on close.
        /// </summary>
        private string m_orignalLuaText;
        /// <summary>
        /// Name of the function checked in LV_ControlType. LV_ControlType_ItemCheck compares
        /// against it to decide whether to ask for confirmation.
        /// </summary>
        private string m_origanlFunctionName;
        /// <summary>
        /// Set when the caret leaves the current line or function, or when deleted or inserted text
        /// inside a function looks like a definition. CheckIsInFuncLoop consumes it and runs
        /// GetFunctionInFunc.
        /// </summary>
        private bool m_hasChangeLine4GetFunction = false;//当前文件是否更换了定位行
        /// <summary>
        /// Copied from autoComplementList.Visible by ChkAutoComplementListIsShow. While true,
        /// CheckIsInFuncLoop keeps the rescan pending, so the dictionaries do not change under an
        /// open list.
        /// </summary>
        private bool delayGetFunctionInFunc = false;//打开的智能提示,主动延迟获取获取相关的备注信息
        /// <summary>
        /// Latest extraction result. It is written on a background thread by GetFunction and
        /// GetFunctionInFunc. The Newline setter, ScintillaControl_KeyDown, AddRequireFile and
        /// GotoFuncitonStartInThread read it.
        /// </summary>
        private SMUtility.Tools.CategoryNew cat = null;
        /// <summary>
        /// Chooses which child node holds the script: "LuaScript" when true, "BgLuaScript" when
        /// false.
        /// </summary>
        private bool isLuaScript;
        /// <summary>
        /// Set to true by both InitScript overloads once the text has been loaded.
        /// </summary>
        private bool readToCheck = false;
        private Design.ProgramLanguage pl;
        /// <summary>
        /// Line where an edit made the current line look like a definition;
        /// ScintillaControl_TextChanged sets it. A value of -1 means nothing is pending. While it
        /// is 0 or more, CheckFunctionLoop keeps checking whether the caret has left that line.
        /// </summary>
        private int oldline = -1;
        /// <summary>
        /// Created only in Lua mode inside InitEditor. Every handler that uses it is also wired
        /// only in that mode, apart from ScintillaControl_TextChanged, which checks for null.
        /// </summary>
        private DesignView.CustomControls.AutoComplementList autoComplementList;
        private readonly int m_lineNumberMarginWidth = 45;
        private readonly int m_folderMarginWidth = 20;
        /// <summary>
        /// Tracks whether ScintillaControl_MouseMove is subscribed; the IsDisplayNote setter uses
        /// it to avoid adding the handler twice.
        /// </summary>
        private bool m_IsDisplayNote = true;
        /// <summary>
        /// Caret line recorded when tracking inside a function starts, with -1 meaning idle.
        /// AutoChkIsComputeChangeInFunction compares the current caret line against it.
        /// </summary>
        private int oldLineInFunc = -1;
        /// <summary>
        /// Last caret line passed through the Newline setter, or -1 before the first click or key
        /// release. RefreshluaTreePanelInThread jumps to the original function only while it is -1.
        /// </summary>
        private int newline = -1;
        /// <summary>
        /// Name of the function containing the caret, or empty when the caret is outside every
        /// function. Empty routes change detection to m_hasModify4GetFunction, which triggers a
        /// full rescan. A name routes it to m_hasChangeLine4GetFunction, which triggers the
        /// in-function rescan.
        /// </summary>
        private string curPosFuncName = string.Empty;        
        /// <summary>
        /// Consumed by CheckFunctionLoop. It runs GetFunction only while CurPosFuncName is empty,
        /// so an edit made inside a function is processed once the caret leaves that function.
        /// </summary>
        private bool m_hasModify4GetFunction = false;//是否修改了主程序代码
        /// <summary>
        /// Stream and reader over the editor text, used as lexer input by tsmiLuaToJS_Click. They
        /// are kept in fields and closed at the start of the next conversion.
        /// </summary>
        private System.IO.MemoryStream myms;
        private System.IO.StreamReader mySr;

        /// <summary>
        /// Cleared by ClearAutoComplete together with the control-name dictionaries.
        /// </summary>
        private List<string> autoCompleteListFromXml = new List<string>();
        /// <summary>
        /// The open and save dialogs are reused, so each keeps its last folder between calls
        /// (RestoreDirectory is set when they are shown).
        /// </summary>
        private OpenFileDialog ofd = new OpenFileDialog();        
        private SaveFileDialog sfd = new SaveFileDialog();        
        /// <summary>
        /// Js-mode target file. SaveTextToFile sets it; after that, tsbtnSave_Click overwrites this
        /// file without prompting.
        /// </summary>
        private string savePath = string.Empty;        
        /// <summary>
        /// Form or workspace ID mapped to the SplitterWndIDs of its Sub children, filled by
        /// GetFormIDByTraversal.
        /// </summary>
        private Dictionary<string, List<string>> m_splitterWndIDDic = new Dictionary<string, List<string>>();        
        /// <summary>
        /// Same contents as m_splitterWndIDDic, keyed by "sub:" plus the form ID.
        /// </summary>
        private Dictionary<string, List<string>> m_sub_splitterWndIDDic = new Dictionary<string, List<string>>();        
        /// <summary>
        /// Splitter window ID ("parentID.SplitterWndID") mapped to a category ("table", "form",
        /// "graph" or "controlevent"), then to the control names in that category.
        /// </summary>
        private Dictionary<string, Dictionary<string, List<string>>> m_controlNameDic = new Dictionary<string, Dictionary<string, List<string>>>();        
        /// <summary>
        /// Dialog names taken from the in-event list of the current workspace by
        /// GetInEventDialogNameList.
        /// </summary>
        private List<string> m_inEventDialogNameList = new List<string>();

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pl"></param>
        public LuaMainForm(Design.ProgramLanguage pl)
        {
            // Stored before InitializeComponent and InitEditor because InitEditor switches on it
            // to wire Lua-only handlers.
            this.pl = pl;
            this.Icon = global::StrategyStudio.Properties.Resources.DZH_Icon_New;
            InitializeComponent();
            // One renderer instance is shared by the context menu and the top menu so both draw
            // alike.
            this.contextMenuStrip1.Renderer = new global::StrategyStudio.MainForms.MenuRender();
            this.msTopMenu.Renderer = this.contextMenuStrip1.Renderer;

            // The field initializers already create balloon and tip; these checks re-create them
            // only if they are null.
            if (balloon == null) balloon = new StrategyStudio.CustomControls.Balloon();
            if (tip == null) tip = new StrategyStudio.CustomControls.BalloonTip();
            balloon.ShowCloseButton = false;
            // The hover balloon closes itself after 5000 ms and shows no close button.
            balloon.TimeoutMilliseconds = 5000;
            // InitEditor must run before the loops start, since it creates autoComplementList and
            // subscribes the change-tracking handlers that set the flags the loops read.
            InitEditor();
            InitKeyScopeTagList();
            // Background threads, so they do not keep the process alive. Each loop returns once
            // the form reports IsDisposed or Disposing.
            new System.Threading.Thread(CheckFunctionLoop) { IsBackground = true }.Start();
            new System.Threading.Thread(CheckIsInFuncLoop) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Disposes the designer components, clears completion state and disposes the target scope
        /// form, then disposes the base form, and finally the balloon.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs on both the disposing and finalizer paths. It disposes TargetScopeForm and
            // empties the control-name dictionaries and lists.
            ClearAutoComplete();
            base.Dispose(disposing);
            // The balloon is a field, not part of components, so it is disposed explicitly here
            // after the base form.
            balloon.Dispose();
        }

        /// <summary>
        /// Designer layout. The top menu sits above a ToolStripContainer whose top panel holds the
        /// toolbar. Its content panel holds the editor (Fill), a 3 px splitter and panel1 docked
        /// left with the function list. The Save menu item and the Save button share
        /// tsbtnSave_Click, while most context-menu items get their Click handlers later in
        /// InitEditor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LuaMainForm));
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
            this.EscapeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.genTargetScopeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.GenControlPropertyStringToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.foldMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.foldAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unfoldAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel1 = new System.Windows.Forms.Panel();
            this.LV_ControlType = new System.Windows.Forms.ListView();
            this.FuncListView = new System.Windows.Forms.ColumnHeader();
            this.tsTools = new System.Windows.Forms.ToolStrip();
            this.tsbtnSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnCut = new System.Windows.Forms.ToolStripButton();
            this.tsbtnCopy = new System.Windows.Forms.ToolStripButton();
            this.tsbtnPaste = new System.Windows.Forms.ToolStripButton();
            this.tsbtnUndo = new System.Windows.Forms.ToolStripButton();
            this.tsbtnRedo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnFind = new System.Windows.Forms.ToolStripButton();
            this.tsbtnFineNext = new System.Windows.Forms.ToolStripButton();
            this.tsbtnReplace = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbLocPrev = new System.Windows.Forms.ToolStripButton();
            this.tsbLocNext = new System.Windows.Forms.ToolStripButton();
            this.tsbtnAddOrDeleteMark = new System.Windows.Forms.ToolStripButton();
            this.tsbtnPreMark = new System.Windows.Forms.ToolStripButton();
            this.tsbtnNextMark = new System.Windows.Forms.ToolStripButton();
            this.tsbtnSelectAll = new System.Windows.Forms.ToolStripButton();
            this.tsbtnEscape = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnOutDent = new System.Windows.Forms.ToolStripButton();
            this.tsbtnIndent = new System.Windows.Forms.ToolStripButton();
            this.tsbtnComment = new System.Windows.Forms.ToolStripButton();
            this.tsbtnUnComment = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnToLine = new System.Windows.Forms.ToolStripButton();
            this.tsbtnDeleteLine = new System.Windows.Forms.ToolStripButton();
            this.tsbtnDeleteEmptyLine = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnZoomIn = new System.Windows.Forms.ToolStripButton();
            this.tsbtnZoomOut = new System.Windows.Forms.ToolStripButton();
            this.tsbtnZoom = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnprintView = new System.Windows.Forms.ToolStripButton();
            this.tsbtnprint = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnGetControlPath = new System.Windows.Forms.ToolStripButton();
            this.tsbtnGetControlProperty = new System.Windows.Forms.ToolStripButton();
            this.tsbtnconfigEditor = new System.Windows.Forms.ToolStripButton();
            this.msTopMenu.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ScintillaControl)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tsTools.SuspendLayout();
            this.SuspendLayout();
            // 
            // msTopMenu
            // 
            this.msTopMenu.BackgroundImage = global::StrategyStudio.Properties.Resources.homemenuback;
            this.msTopMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiFile,
            this.tsmiEdit,
            this.tsmiConverter});
            this.msTopMenu.Location = new System.Drawing.Point(0, 0);
            this.msTopMenu.Name = "msTopMenu";
            this.msTopMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.msTopMenu.Size = new System.Drawing.Size(790, 25);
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
            this.tsmiFile.Size = new System.Drawing.Size(58, 21);
            this.tsmiFile.Text = "文件(&F)";
            // 
            // tsmiInput
            // 
            this.tsmiInput.Name = "tsmiInput";
            this.tsmiInput.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O;
            this.tsmiInput.Size = new System.Drawing.Size(147, 22);
            this.tsmiInput.Text = "打开";
            this.tsmiInput.Click += new System.EventHandler(this.tsmiInput_Click);
            // 
            // tsmiSubmit
            // 
            this.tsmiSubmit.Name = "tsmiSubmit";
            this.tsmiSubmit.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S;
            this.tsmiSubmit.Size = new System.Drawing.Size(147, 22);
            this.tsmiSubmit.Text = "保存";
            this.tsmiSubmit.Click += new System.EventHandler(this.tsbtnSave_Click);
            // 
            // tsmiOutPut
            // 
            this.tsmiOutPut.Name = "tsmiOutPut";
            this.tsmiOutPut.Size = new System.Drawing.Size(147, 22);
            this.tsmiOutPut.Text = "另存为...";
            this.tsmiOutPut.Click += new System.EventHandler(this.tsmiOutPut_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(144, 6);
            // 
            // tsmiExit
            // 
            this.tsmiExit.Name = "tsmiExit";
            this.tsmiExit.Size = new System.Drawing.Size(147, 22);
            this.tsmiExit.Text = "退出(&X)";
            this.tsmiExit.Click += new System.EventHandler(this.tsmiExit_Click);
            // 
            // tsmiEdit
            // 
            this.tsmiEdit.Name = "tsmiEdit";
            this.tsmiEdit.Size = new System.Drawing.Size(59, 21);
            this.tsmiEdit.Text = "编辑(&E)";
            // 
            // tsmiConverter
            // 
            this.tsmiConverter.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiLuaToJS});
            this.tsmiConverter.Name = "tsmiConverter";
            this.tsmiConverter.Size = new System.Drawing.Size(60, 21);
            this.tsmiConverter.Text = "转化(&C)";
            // 
            // tsmiLuaToJS
            // 
            this.tsmiLuaToJS.Name = "tsmiLuaToJS";
            this.tsmiLuaToJS.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.C;
            this.tsmiLuaToJS.Size = new System.Drawing.Size(211, 22);
            this.tsmiLuaToJS.Text = "转化为Js...";
            this.tsmiLuaToJS.Click += new System.EventHandler(this.tsmiLuaToJS_Click);
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.ScintillaControl);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.splitter1);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.panel1);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(790, 372);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 25);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(790, 397);
            this.toolStripContainer1.TabIndex = 4;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.tsTools);
            this.toolStripContainer1.TopToolStripPanel.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // ScintillaControl
            // 
            this.ScintillaControl.BackColor = System.Drawing.SystemColors.Control;
            this.ScintillaControl.ContextMenuStrip = this.contextMenuStrip1;
            this.ScintillaControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ScintillaControl.Location = new System.Drawing.Point(152, 0);
            this.ScintillaControl.Name = "ScintillaControl";
            this.ScintillaControl.Printing.PageSettings.Landscape = true;
            this.ScintillaControl.Size = new System.Drawing.Size(638, 372);
            this.ScintillaControl.Styles.BraceBad.FontName = "Verdana";
            this.ScintillaControl.Styles.BraceLight.FontName = "Verdana";
            this.ScintillaControl.Styles.ControlChar.FontName = "Verdana";
            this.ScintillaControl.Styles.Default.FontName = "Verdana";
            this.ScintillaControl.Styles.IndentGuide.FontName = "Verdana";
            this.ScintillaControl.Styles.LastPredefined.FontName = "Verdana";
            this.ScintillaControl.Styles.LineNumber.FontName = "Verdana";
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
            this.EscapeToolStripMenuItem,
            this.toolStripMenuItem3,
            this.genTargetScopeToolStripMenuItem,
            this.GenControlPropertyStringToolStripMenuItem,
            this.tsbFolder});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(230, 264);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // undoToolStripMenuItem
            // 
            this.undoToolStripMenuItem.Image = global::StrategyStudio.Properties.Resources.code_undo;
            this.undoToolStripMenuItem.Name = "undoToolStripMenuItem";
            this.undoToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z;
            this.undoToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
            this.undoToolStripMenuItem.Text = "撤销";
            // 
            // redoToolStripMenuItem
            // 
            this.redoToolStripMenuItem.Image = global::StrategyStudio.Properties.Resources.code_redu;
            this.redoToolStripMenuItem.Name = "redoToolStripMenuItem";
            this.redoToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y;
            this.redoToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
            this.redoToolStripMenuItem.Text = "重做";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(226, 6);
            // 
            // cutToolStripMenuItem
            // 
            this.cutToolStripMenuItem.Image = global::StrategyStudio.Properties.Resources.code_cut;
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X;
            this.cutToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
            this.cutToolStripMenuItem.Text = "剪切";
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Image = global::StrategyStudio.Properties.Resources.code_copy1;
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C;
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
            this.copyToolStripMenuItem.Text = "复制";
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Image = global::StrategyStudio.Properties.Resources.code_parse1;
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V;
            this.pasteToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
            this.pasteToolStripMenuItem.Text = "粘贴";
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
            this.deleteToolStripMenuItem.Text = "删除";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(226, 6);
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.Image = global::StrategyStudio.Properties.Resources.code_SelectAll2;
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            this.selectAllToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A;
            this.selectAllToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
            this.selectAllToolStripMenuItem.Text = "全选";
            // 
            // EscapeToolStripMenuItem
            // 
            this.EscapeToolStripMenuItem.Image = global::StrategyStudio.Properties.Resources.code_UnSelectAll;
            this.EscapeToolStripMenuItem.Name = "EscapeToolStripMenuItem";
            this.EscapeToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
            this.EscapeToolStripMenuItem.Text = "取消选中";
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(226, 6);
            // 
            // genTargetScopeToolStripMenuItem
            // 
            this.genTargetScopeToolStripMenuItem.Image = global::StrategyStudio.Properties.Resources.callstack;
            this.genTargetScopeToolStripMenuItem.Name = "genTargetScopeToolStripMenuItem";
            this.genTargetScopeToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W;
            this.genTargetScopeToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
            this.genTargetScopeToolStripMenuItem.Text = "获取控件路径";
            // 
            // GenControlPropertyStringToolStripMenuItem
            // 
            this.GenControlPropertyStringToolStripMenuItem.Image = global::StrategyStudio.Properties.Resources.property;
            this.GenControlPropertyStringToolStripMenuItem.Name = "GenControlPropertyStringToolStripMenuItem";
            this.GenControlPropertyStringToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.B;
            this.GenControlPropertyStringToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
            this.GenControlPropertyStringToolStripMenuItem.Text = "获取控件属性字符串";
            this.GenControlPropertyStringToolStripMenuItem.Click += new System.EventHandler(this.GenControlPropertyStringToolStripMenuItem_Click);
            // 
            // tsbFolder
            // 
            this.tsbFolder.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.foldMenuItem,
            this.foldAllMenuItem,
            this.unfoldAllMenuItem});
            this.tsbFolder.Name = "tsbFolder";
            this.tsbFolder.Size = new System.Drawing.Size(229, 22);
            this.tsbFolder.Text = "大纲显示";
            // 
            // foldMenuItem
            // 
            this.foldMenuItem.Name = "foldMenuItem";
            this.foldMenuItem.Size = new System.Drawing.Size(160, 22);
            this.foldMenuItem.Text = "折叠定义";
            // 
            // foldAllMenuItem
            // 
            this.foldAllMenuItem.Name = "foldAllMenuItem";
            this.foldAllMenuItem.Size = new System.Drawing.Size(160, 22);
            this.foldAllMenuItem.Text = "切换到大纲显示";
            // 
            // unfoldAllMenuItem
            // 
            this.unfoldAllMenuItem.Name = "unfoldAllMenuItem";
            this.unfoldAllMenuItem.Size = new System.Drawing.Size(160, 22);
            this.unfoldAllMenuItem.Text = "取消大纲显示";
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.splitter1.Location = new System.Drawing.Point(149, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 372);
            this.splitter1.TabIndex = 5;
            this.splitter1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.Controls.Add(this.LV_ControlType);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(149, 372);
            this.panel1.TabIndex = 4;
            this.panel1.SizeChanged += new System.EventHandler(this.panel1_SizeChanged);
            // 
            // LV_ControlType
            // 
            this.LV_ControlType.CheckBoxes = true;
            this.LV_ControlType.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.FuncListView});
            this.LV_ControlType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LV_ControlType.Location = new System.Drawing.Point(0, 0);
            this.LV_ControlType.MultiSelect = false;
            this.LV_ControlType.Name = "LV_ControlType";
            this.LV_ControlType.ShowGroups = false;
            this.LV_ControlType.ShowItemToolTips = true;
            this.LV_ControlType.Size = new System.Drawing.Size(149, 372);
            this.LV_ControlType.TabIndex = 0;
            this.LV_ControlType.UseCompatibleStateImageBehavior = false;
            this.LV_ControlType.View = System.Windows.Forms.View.Details;
            this.LV_ControlType.SelectedIndexChanged += new System.EventHandler(this.LV_ControlType_SelectedIndexChanged);
            this.LV_ControlType.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.LV_ControlType_ItemCheck);
            // 
            // FuncListView
            // 
            this.FuncListView.Text = "函数列表";
            this.FuncListView.Width = 140;
            // 
            // tsTools
            // 
            this.tsTools.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tsTools.AutoSize = false;
            this.tsTools.BackgroundImage = global::StrategyStudio.Properties.Resources.hometoolsback;
            this.tsTools.Dock = System.Windows.Forms.DockStyle.None;
            this.tsTools.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnSave,
            this.toolStripSeparator6,
            this.tsbtnCut,
            this.tsbtnCopy,
            this.tsbtnPaste,
            this.tsbtnUndo,
            this.tsbtnRedo,
            this.toolStripSeparator2,
            this.tsbtnFind,
            this.tsbtnFineNext,
            this.tsbtnReplace,
            this.toolStripSeparator10,
            this.tsbLocPrev,
            this.tsbLocNext,
            this.tsbtnAddOrDeleteMark,
            this.tsbtnPreMark,
            this.tsbtnNextMark,
            this.tsbtnSelectAll,
            this.tsbtnEscape,
            this.toolStripSeparator3,
            this.tsbtnOutDent,
            this.tsbtnIndent,
            this.tsbtnComment,
            this.tsbtnUnComment,
            this.toolStripSeparator9,
            this.tsbtnToLine,
            this.tsbtnDeleteLine,
            this.tsbtnDeleteEmptyLine,
            this.toolStripSeparator7,
            this.tsbtnZoomIn,
            this.tsbtnZoomOut,
            this.tsbtnZoom,
            this.toolStripSeparator8,
            this.tsbtnprintView,
            this.tsbtnprint,
            this.toolStripSeparator5,
            this.tsbtnGetControlPath,
            this.tsbtnGetControlProperty});
            this.tsTools.Location = new System.Drawing.Point(0, 0);
            this.tsTools.Name = "tsTools";
            this.tsTools.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsTools.Size = new System.Drawing.Size(790, 25);
            this.tsTools.Stretch = true;
            this.tsTools.TabIndex = 3;
            // 
            // tsbtnSave
            // 
            this.tsbtnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnSave.Image = global::StrategyStudio.Properties.Resources.code_save;
            this.tsbtnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnSave.Name = "tsbtnSave";
            this.tsbtnSave.Size = new System.Drawing.Size(23, 22);
            this.tsbtnSave.Text = "保存(Ctrl+S)";
            this.tsbtnSave.Click += new System.EventHandler(this.tsbtnSave_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbtnCut
            // 
            this.tsbtnCut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnCut.Image = global::StrategyStudio.Properties.Resources.code_cut;
            this.tsbtnCut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnCut.Name = "tsbtnCut";
            this.tsbtnCut.Size = new System.Drawing.Size(23, 22);
            this.tsbtnCut.Text = "剪切(Ctrl+X)";
            this.tsbtnCut.Click += new System.EventHandler(this.tsbtnCut_Click);
            // 
            // tsbtnCopy
            // 
            this.tsbtnCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnCopy.Image = global::StrategyStudio.Properties.Resources.code_copy1;
            this.tsbtnCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnCopy.Name = "tsbtnCopy";
            this.tsbtnCopy.Size = new System.Drawing.Size(23, 22);
            this.tsbtnCopy.Text = "复制(Ctrl+C)";
            this.tsbtnCopy.Click += new System.EventHandler(this.tsbtnCopy_Click);
            // 
            // tsbtnPaste
            // 
            this.tsbtnPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnPaste.Image = global::StrategyStudio.Properties.Resources.code_parse1;
            this.tsbtnPaste.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnPaste.Name = "tsbtnPaste";
            this.tsbtnPaste.Size = new System.Drawing.Size(23, 22);
            this.tsbtnPaste.Text = "粘贴(Ctrl+V)";
            this.tsbtnPaste.Click += new System.EventHandler(this.tsbtnPaste_Click);
            // 
            // tsbtnUndo
            // 
            this.tsbtnUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnUndo.Image = global::StrategyStudio.Properties.Resources.code_undo;
            this.tsbtnUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnUndo.Name = "tsbtnUndo";
            this.tsbtnUndo.Size = new System.Drawing.Size(23, 22);
            this.tsbtnUndo.Text = "撤销(Ctrl+Z)";
            this.tsbtnUndo.Click += new System.EventHandler(this.tsbtnUndo_Click);
            // 
            // tsbtnRedo
            // 
            this.tsbtnRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnRedo.Image = global::StrategyStudio.Properties.Resources.code_redu;
            this.tsbtnRedo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnRedo.Name = "tsbtnRedo";
            this.tsbtnRedo.Size = new System.Drawing.Size(23, 22);
            this.tsbtnRedo.Text = "重做(Ctrl+Y)";
            this.tsbtnRedo.Click += new System.EventHandler(this.tsbtnRedo_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbtnFind
            // 
            this.tsbtnFind.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnFind.Image = global::StrategyStudio.Properties.Resources.code_find;
            this.tsbtnFind.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnFind.Name = "tsbtnFind";
            this.tsbtnFind.Size = new System.Drawing.Size(23, 22);
            this.tsbtnFind.Text = "查找(Ctrl+F)";
            this.tsbtnFind.Click += new System.EventHandler(this.tsbtnFind_Click);
            // 
            // tsbtnFineNext
            // 
            this.tsbtnFineNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnFineNext.Image = global::StrategyStudio.Properties.Resources.code_findNext1;
            this.tsbtnFineNext.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnFineNext.Name = "tsbtnFineNext";
            this.tsbtnFineNext.Size = new System.Drawing.Size(23, 22);
            this.tsbtnFineNext.Text = "查找下一个(F3)";
            this.tsbtnFineNext.Click += new System.EventHandler(this.tsbtnFineNext_Click);
            // 
            // tsbtnReplace
            // 
            this.tsbtnReplace.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnReplace.Image = global::StrategyStudio.Properties.Resources.code_replace;
            this.tsbtnReplace.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnReplace.Name = "tsbtnReplace";
            this.tsbtnReplace.Size = new System.Drawing.Size(23, 22);
            this.tsbtnReplace.Text = "替换(Ctrl+H)";
            this.tsbtnReplace.Click += new System.EventHandler(this.tsbtnReplace_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbLocPrev
            // 
            this.tsbLocPrev.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbLocPrev.Image = global::StrategyStudio.Properties.Resources.LocPrev;
            this.tsbLocPrev.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbLocPrev.Name = "tsbLocPrev";
            this.tsbLocPrev.Size = new System.Drawing.Size(23, 22);
            this.tsbLocPrev.Text = "向前定位 (Ctrl+ -)";
            this.tsbLocPrev.Click += new System.EventHandler(this.tsbLocPrev_Click);
            // 
            // tsbLocNext
            // 
            this.tsbLocNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbLocNext.Image = global::StrategyStudio.Properties.Resources.LocNext;
            this.tsbLocNext.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbLocNext.Name = "tsbLocNext";
            this.tsbLocNext.Size = new System.Drawing.Size(23, 22);
            this.tsbLocNext.Text = "向后定位 (Ctrl+Shift+ -)";
            this.tsbLocNext.Click += new System.EventHandler(this.tsbLocNext_Click);
            // 
            // tsbtnAddOrDeleteMark
            // 
            this.tsbtnAddOrDeleteMark.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnAddOrDeleteMark.Image = global::StrategyStudio.Properties.Resources.code_addMarket;
            this.tsbtnAddOrDeleteMark.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnAddOrDeleteMark.Name = "tsbtnAddOrDeleteMark";
            this.tsbtnAddOrDeleteMark.Size = new System.Drawing.Size(23, 22);
            this.tsbtnAddOrDeleteMark.Text = "设置或删除书签(Ctrl+F2)";
            this.tsbtnAddOrDeleteMark.Click += new System.EventHandler(this.tsbtnAddOrDeleteMark_Click);
            // 
            // tsbtnPreMark
            // 
            this.tsbtnPreMark.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnPreMark.Image = global::StrategyStudio.Properties.Resources.code_preMarket;
            this.tsbtnPreMark.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnPreMark.Name = "tsbtnPreMark";
            this.tsbtnPreMark.Size = new System.Drawing.Size(23, 22);
            this.tsbtnPreMark.Text = "上一个书签(Shift+F2)";
            this.tsbtnPreMark.Click += new System.EventHandler(this.tsbtnPreMark_Click);
            // 
            // tsbtnNextMark
            // 
            this.tsbtnNextMark.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnNextMark.Image = global::StrategyStudio.Properties.Resources.code_NextMarket;
            this.tsbtnNextMark.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnNextMark.Name = "tsbtnNextMark";
            this.tsbtnNextMark.Size = new System.Drawing.Size(23, 22);
            this.tsbtnNextMark.Text = "下一个书签(F2)";
            this.tsbtnNextMark.Click += new System.EventHandler(this.tsbtnNextMark_Click);
            // 
            // tsbtnSelectAll
            // 
            this.tsbtnSelectAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnSelectAll.Image = global::StrategyStudio.Properties.Resources.code_SelectAll2;
            this.tsbtnSelectAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnSelectAll.Name = "tsbtnSelectAll";
            this.tsbtnSelectAll.Size = new System.Drawing.Size(23, 22);
            this.tsbtnSelectAll.Text = "全选(Ctrl+A)";
            this.tsbtnSelectAll.Click += new System.EventHandler(this.tsbtnSelectAll_Click);
            // 
            // tsbtnEscape
            // 
            this.tsbtnEscape.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnEscape.Image = global::StrategyStudio.Properties.Resources.code_UnSelectAll;
            this.tsbtnEscape.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnEscape.Name = "tsbtnEscape";
            this.tsbtnEscape.Size = new System.Drawing.Size(23, 22);
            this.tsbtnEscape.Text = "取消选中";
            this.tsbtnEscape.Click += new System.EventHandler(this.tsbtnEscape_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbtnOutDent
            // 
            this.tsbtnOutDent.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnOutDent.Image = global::StrategyStudio.Properties.Resources.code_toLeft;
            this.tsbtnOutDent.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnOutDent.Name = "tsbtnOutDent";
            this.tsbtnOutDent.Size = new System.Drawing.Size(23, 22);
            this.tsbtnOutDent.Text = "向左缩进(选中状态）(Shift+Tab)";
            this.tsbtnOutDent.Click += new System.EventHandler(this.tsbtnOutDent_Click);
            // 
            // tsbtnIndent
            // 
            this.tsbtnIndent.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnIndent.Image = global::StrategyStudio.Properties.Resources.code_toRight;
            this.tsbtnIndent.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnIndent.Name = "tsbtnIndent";
            this.tsbtnIndent.Size = new System.Drawing.Size(23, 22);
            this.tsbtnIndent.Text = "向右缩进(Tab)";
            this.tsbtnIndent.Click += new System.EventHandler(this.tsbtnIndent_Click);
            // 
            // tsbtnComment
            // 
            this.tsbtnComment.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnComment.Image = global::StrategyStudio.Properties.Resources.Comment;
            this.tsbtnComment.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnComment.Name = "tsbtnComment";
            this.tsbtnComment.Size = new System.Drawing.Size(23, 22);
            this.tsbtnComment.Text = "注释选中行(Ctrl+Q)";
            this.tsbtnComment.Click += new System.EventHandler(this.tsmiComment_Click);
            // 
            // tsbtnUnComment
            // 
            this.tsbtnUnComment.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnUnComment.Image = global::StrategyStudio.Properties.Resources.Uncomment;
            this.tsbtnUnComment.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnUnComment.Name = "tsbtnUnComment";
            this.tsbtnUnComment.Size = new System.Drawing.Size(23, 22);
            this.tsbtnUnComment.Text = "取消对选中行的注释选(Ctrl+E)";
            this.tsbtnUnComment.Click += new System.EventHandler(this.tsmiunComment_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbtnToLine
            // 
            this.tsbtnToLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnToLine.Image = global::StrategyStudio.Properties.Resources.code_toLine1;
            this.tsbtnToLine.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnToLine.Name = "tsbtnToLine";
            this.tsbtnToLine.Size = new System.Drawing.Size(23, 22);
            this.tsbtnToLine.Text = "转到行(Ctrl+G)";
            this.tsbtnToLine.Click += new System.EventHandler(this.tsbtnToLine_Click);
            // 
            // tsbtnDeleteLine
            // 
            this.tsbtnDeleteLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnDeleteLine.Image = global::StrategyStudio.Properties.Resources.deleteLine;
            this.tsbtnDeleteLine.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnDeleteLine.Name = "tsbtnDeleteLine";
            this.tsbtnDeleteLine.Size = new System.Drawing.Size(23, 22);
            this.tsbtnDeleteLine.Text = "删除当前行(Ctrl+L)";
            this.tsbtnDeleteLine.Click += new System.EventHandler(this.tsbtnDeleteLine_Click);
            // 
            // tsbtnDeleteEmptyLine
            // 
            this.tsbtnDeleteEmptyLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnDeleteEmptyLine.Image = global::StrategyStudio.Properties.Resources.deleteEmptyLine;
            this.tsbtnDeleteEmptyLine.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnDeleteEmptyLine.Name = "tsbtnDeleteEmptyLine";
            this.tsbtnDeleteEmptyLine.Size = new System.Drawing.Size(23, 22);
            this.tsbtnDeleteEmptyLine.Text = "删除空行";
            this.tsbtnDeleteEmptyLine.Click += new System.EventHandler(this.tsbtnDeleteEmptyLine_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbtnZoomIn
            // 
            this.tsbtnZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnZoomIn.Image = global::StrategyStudio.Properties.Resources.ZoomIn;
            this.tsbtnZoomIn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnZoomIn.Name = "tsbtnZoomIn";
            this.tsbtnZoomIn.Size = new System.Drawing.Size(23, 22);
            this.tsbtnZoomIn.Text = "放大(Ctrl+小键盘+)";
            this.tsbtnZoomIn.Click += new System.EventHandler(this.tsmiZoomIn_Click);
            // 
            // tsbtnZoomOut
            // 
            this.tsbtnZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnZoomOut.Image = global::StrategyStudio.Properties.Resources.ZoomOut;
            this.tsbtnZoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnZoomOut.Name = "tsbtnZoomOut";
            this.tsbtnZoomOut.Size = new System.Drawing.Size(23, 22);
            this.tsbtnZoomOut.Text = "缩小(Ctrl+小键盘-)";
            this.tsbtnZoomOut.Click += new System.EventHandler(this.tsmiZoomOut_Click);
            // 
            // tsbtnZoom
            // 
            this.tsbtnZoom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnZoom.Image = global::StrategyStudio.Properties.Resources.zoom;
            this.tsbtnZoom.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnZoom.Name = "tsbtnZoom";
            this.tsbtnZoom.Size = new System.Drawing.Size(23, 22);
            this.tsbtnZoom.Text = "默认尺寸(Ctrl+小键盘/)";
            this.tsbtnZoom.Click += new System.EventHandler(this.tsmiZoom_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbtnprintView
            // 
            this.tsbtnprintView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnprintView.Image = global::StrategyStudio.Properties.Resources.printView;
            this.tsbtnprintView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnprintView.Name = "tsbtnprintView";
            this.tsbtnprintView.Size = new System.Drawing.Size(23, 22);
            this.tsbtnprintView.Text = "打印预览(Ctrl+Shift+P)";
            this.tsbtnprintView.Click += new System.EventHandler(this.tsbtnprintView_Click);
            // 
            // tsbtnprint
            // 
            this.tsbtnprint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnprint.Image = global::StrategyStudio.Properties.Resources.print;
            this.tsbtnprint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnprint.Name = "tsbtnprint";
            this.tsbtnprint.Size = new System.Drawing.Size(23, 22);
            this.tsbtnprint.Text = "打印(Ctrl+P)";
            this.tsbtnprint.Click += new System.EventHandler(this.tsbtnprint_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbtnGetControlPath
            // 
            this.tsbtnGetControlPath.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnGetControlPath.Image = global::StrategyStudio.Properties.Resources.callstack;
            this.tsbtnGetControlPath.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnGetControlPath.Name = "tsbtnGetControlPath";
            this.tsbtnGetControlPath.Size = new System.Drawing.Size(23, 22);
            this.tsbtnGetControlPath.Text = "获取控件路径(Ctrl+W)";
            this.tsbtnGetControlPath.Click += new System.EventHandler(this.genTargetScopeToolStripMenuItem_Click);
            // 
            // tsbtnGetControlProperty
            // 
            this.tsbtnGetControlProperty.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnGetControlProperty.Image = global::StrategyStudio.Properties.Resources.property;
            this.tsbtnGetControlProperty.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnGetControlProperty.Name = "tsbtnGetControlProperty";
            this.tsbtnGetControlProperty.Size = new System.Drawing.Size(23, 22);
            this.tsbtnGetControlProperty.Text = "获取控件属性字符串(Ctrl+B)";
            this.tsbtnGetControlProperty.Click += new System.EventHandler(this.GenControlPropertyStringToolStripMenuItem_Click);
            // 
            // tsbtnconfigEditor
            // 
            this.tsbtnconfigEditor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnconfigEditor.Image = global::StrategyStudio.Properties.Resources.setup;
            this.tsbtnconfigEditor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnconfigEditor.Name = "tsbtnconfigEditor";
            this.tsbtnconfigEditor.Size = new System.Drawing.Size(23, 22);
            this.tsbtnconfigEditor.Text = "设置";
            this.tsbtnconfigEditor.Click += new System.EventHandler(this.tsbtnconfigEditor_Click);
            // 
            // LuaMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(790, 422);
            this.Controls.Add(this.toolStripContainer1);
            this.Controls.Add(this.msTopMenu);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "LuaMainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Lua脚本编辑";
            this.Load += new System.EventHandler(this.LuaMainForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LuaMainForm_FormClosing);
            this.msTopMenu.ResumeLayout(false);
            this.msTopMenu.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ScintillaControl)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tsTools.ResumeLayout(false);
            this.tsTools.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Custom event accessors over pm. The Synchronized attribute makes add and remove take a
        /// lock on this instance, so subscriptions from different threads do not race.
        /// </summary>
        public event EventHandler SaveChangeEvent
        {
            // Lock taken on the instance for the duration of the add.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { pm += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { pm -= value; }
        }

        /// <summary>
        /// Called once, from the constructor. The list does not reject repeats, so calling it again
        /// would append each name a second time.
        /// </summary>
        public void InitKeyScopeTagList()
        {
            KeyScopeTagList.Add("SetPropertyByFlag");
            KeyScopeTagList.Add("GetPropertyByFlag");
            KeyScopeTagList.Add("SetProperty");
            KeyScopeTagList.Add("GetProperty");
            KeyScopeTagList.Add("GetSMObjectByScope");
            KeyScopeTagList.Add("SetSMObjectByScope");
            KeyScopeTagList.Add("CloseParentForm");
            KeyScopeTagList.Add("SetParentFormProperty");
            KeyScopeTagList.Add("GetParentFormProperty");
        }
        /// <summary>
        /// Wires context-menu items, margins and highlighting, and loads the Lua lexer
        /// configuration. It then subscribes the editing aids for the chosen language and attaches
        /// the hidden function-name panel.
        /// </summary>
        public void InitEditor()
        {
            // Turns off Scintilla's built-in popup menu, so a right click shows contextMenuStrip1
            // instead.
            ScintillaControl.NativeInterface.UsePopUp(false);

            // Context-menu items reuse the toolbar handlers, so both paths run the same code.
            undoToolStripMenuItem.Click += new EventHandler(tsbtnUndo_Click);
            redoToolStripMenuItem.Click += new EventHandler(tsbtnRedo_Click);
            cutToolStripMenuItem.Click += new EventHandler(tsbtnCut_Click);
            copyToolStripMenuItem.Click += new EventHandler(tsbtnCopy_Click);
            pasteToolStripMenuItem.Click += new EventHandler(tsbtnPaste_Click);
            deleteToolStripMenuItem.Click += new EventHandler(deleteToolStripMenuItem_Click);
            selectAllToolStripMenuItem.Click += new EventHandler(tsbtnSelectAll_Click);
            genTargetScopeToolStripMenuItem.Click += new EventHandler(genTargetScopeToolStripMenuItem_Click);
            EscapeToolStripMenuItem.Click += new EventHandler(tsbtnEscape_Click);

            // Folding commands act on the fold structure the Lua lexer produces.
            foldAllMenuItem.Click += new EventHandler(foldAllMenuItem_Click);
            foldMenuItem.Click += new EventHandler(foldMenuItem_Click);
            unfoldAllMenuItem.Click += new EventHandler(unfoldAllMenuItem_Click);

            // Bookmarks added by AddOrDeleteMark (marker number 1) are drawn in this symbol
            // margin.
            this.ScintillaControl.Margins.Margin0.Width = 20; //设置标签符号边界的宽度
            this.ScintillaControl.Margins.Margin0.Type = ScintillaNet.MarginType.Symbol; //设置标签符号的类型
            // 设置行号标签的宽度
            this.ScintillaControl.Margins.Margin1.Width = 25; //绝大多数时候，行号标签的宽度都是不够的，所 以这里需要增大一点，以确保行号能够正确地显示。
            this.ScintillaControl.Margins.Margin1.Type = ScintillaNet.MarginType.Number; //设置行号标签边界中显示 的类型。此处也不用修改
            // 设置折叠标签的宽度
            this.ScintillaControl.Margins.Margin2.Width = 20;
            // 设置空白标签的宽度
            this.ScintillaControl.Margins.Margin3.Width = 0;
            // 设置空白标签的宽度
            this.ScintillaControl.Margins.Margin4.Width = 0;
            // 设置标签的背景颜色，和窗体默认的底色相同
            this.ScintillaControl.Margins.FoldMarginColor = this.ScintillaControl.BackColor;
            // 设置当前行的突显颜色
            this.ScintillaControl.Caret.CurrentLineBackgroundColor = Color.FromArgb(255, 255, 200);
            this.ScintillaControl.Caret.HighlightCurrentLine = true; //对当前行进行突显
            // 启用括号匹配
            this.ScintillaControl.IsBraceMatching = true;

            // The Edit menu is built from scratch each time it opens, so its enabled states
            // reflect the moment of opening.
            tsmiEdit.DropDownOpening += new EventHandler(tsmiEdit_DropDownOpening);
            // Selection and text changes both refresh which toolbar and menu commands are enabled.
            ScintillaControl.SelectionChanged += new EventHandler(ScintillaControl_SelectionChanged);
            // Subscribed in both languages. The first call comes from loading text and starts a
            // full rescan.
            ScintillaControl.TextChanged += new EventHandler<EventArgs>(ScintillaControl_TextChanged);
            // Lexer and style settings are read from lib\lua.xml under the application folder,
            // with "lua" as the language in both modes.
            ScintillaControl.ConfigurationManager.CustomLocation = Application.StartupPath + @"\lib\lua.xml";
            ScintillaControl.ConfigurationManager.Language = "lua";

            // Lua gets completion, tips and change tracking, while Js gets only a plain editor
            // with its converter hidden.
            switch (this.pl)
            {
                case Design.ProgramLanguage.Lua:
                    // Key and mouse handlers drive completion and update the caret line through
                    // the Newline setter.
                    ScintillaControl.KeyDown += new KeyEventHandler(ScintillaControl_KeyDown);                   
                    ScintillaControl.MouseClick += new MouseEventHandler(ScintillaControl_MouseClick);
                    ScintillaControl.PreviewKeyDown += new PreviewKeyDownEventHandler(ScintillaControl_PreviewKeyDown);
                    ScintillaControl.MouseMove += new MouseEventHandler(ScintillaControl_MouseMove);
                    ScintillaControl.MouseLeave += new EventHandler(ScintillaControl_MouseLeave);

                    // Both handlers run before the document changes, so they can inspect the text
                    // about to be removed or added.
                    ScintillaControl.BeforeTextDelete += new EventHandler<ScintillaNet.TextModifiedEventArgs>(m_scintillaControl_BeforeTextDelete);
                    ScintillaControl.BeforeTextInsert += new EventHandler<ScintillaNet.TextModifiedEventArgs>(m_scintillaControl_BeforeTextInsert);
                    ScintillaControl.KeyUp += new KeyEventHandler(ScintillaControl_KeyUp);
                    // The completion list is added as a child of the editor, so its Left and Top
                    // are editor coordinates, matching PointXFromPosition and PointYFromPosition.
                    autoComplementList = new DesignView.CustomControls.AutoComplementList();
                    autoComplementList.OnWordAdded += new DesignView.CustomControls.AutoComplementList.AddWord(autoComplementList_OnWordAdded);

                    // InitKeyWords loads the list's static entries.
                    this.ScintillaControl.Controls.Add(autoComplementList);
                    this.autoComplementList.InitKeyWords();
                    this.luaTreePanel1.Name = "luaTreePanel1";
                    this.luaTreePanel1.Text = "luaTreePanel1";
                    break;
                // A Js form cannot convert again, so the converter menu is hidden and disabled and
                // the form is retitled.
                case Design.ProgramLanguage.Js:
                    this.tsmiConverter.Visible = false;
                    this.tsmiLuaToJS.Enabled = false;
                    this.Text = "JsMainForm";
                    this.luaTreePanel1.Name = "jsTreePanel1";
                    this.luaTreePanel1.Text = "jsTreePanel1";
                    break;
            }

            // Sets the initial enabled state of the clipboard, undo and navigation commands.
            SetButtonEnable();
            new System.Threading.Thread(CheckFunctionLoop) { IsBackground = true }.Start();


            // The panel is only 1×1 px and brought to the front inside panel1; the form relies on
            // its FunctionList and Funcnamelist.
            this.luaTreePanel1.BackColor = System.Drawing.Color.White;
            this.luaTreePanel1.Location = new System.Drawing.Point(0, 12);
            this.luaTreePanel1.Size = new System.Drawing.Size(1, 1);
            this.luaTreePanel1.TabIndex = 0;
            this.panel1.Controls.Add(this.luaTreePanel1);
            this.luaTreePanel1.BringToFront();
        }

        /// <summary>
        /// Left click closes the completion list. Any click then records the caret line through the
        /// Newline setter, which updates CurPosFuncName.
        /// </summary>
        private void ScintillaControl_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                autoComplementList.Disappear();
            }
            // Assigned through the property rather than the field, so the setter's function lookup
            // and flagging run.
            Newline = ScintillaControl.NativeInterface.LineFromPosition(ScintillaControl.NativeInterface.GetCurrentPos());
        }
        

        #region "实现自动提示方法"
        /// <summary>
        /// Lua key handler. It runs in this order: Ctrl shortcuts, protection of collapsed folds,
        /// the list's navigation and commit keys, then mapping a typed character to either a
        /// parameter tip or a filtered completion list. KeyDown fires before the character reaches
        /// the document, so the typed character is added by hand to the text read from the editor.
        /// </summary>
        private void ScintillaControl_KeyDown(object sender, KeyEventArgs e)
        {
            // The sender is the editor itself; autoComplementList_OnWordAdded also passes
            // ScintillaControl explicitly.
            ScintillaNet.Scintilla scintilla = sender as ScintillaNet.Scintilla;            
            bool showList = false;
            // Ctrl+Q comment, Ctrl+E uncomment, Ctrl+B property builder and Ctrl+W scope picker
            // are handled here and marked Handled, so Scintilla does not also act on them.
            if (e.Control && e.KeyCode == Keys.Q)
            {
                tsmiComment_Click(null, null);
                e.Handled = true;
                return;
            }
            if (e.Control && e.KeyCode == Keys.E)
            {
                tsmiunComment_Click(null, null);
                e.Handled = true;
                return;
            }
            if (e.Control && e.KeyCode == Keys.B)
            {
                GenControlPropertyStringToolStripMenuItem_Click(sender, e);
                e.Handled = true;
                return;
            }
            if (e.Control && e.KeyCode == Keys.W)
            {
                genTargetScopeToolStripMenuItem_Click(sender, e);
                e.Handled = true;
                return;
            }

            // Delete, Backspace and Ctrl+L on a collapsed fold header are refused with a message,
            // so a deletion never acts on a line whose body is hidden; the user must expand the
            // block first.
            if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back || (e.Control && e.KeyCode == Keys.L))
            {
                ScintillaNet.Line line = scintilla.Lines.FromPosition(scintilla.CurrentPos);
                if (line.IsFoldPoint && !line.FoldExpanded)
                {
                    MessageBox.Show("请展开后再继续操作！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    e.Handled = true;
                    return;
                }
            }
            
            // Any other Ctrl combination, such as copy, paste or undo, is left to Scintilla
            // without touching the list.
            if (e.Control)
            {
                return;
            }

            switch (e.KeyCode)
            {
                // Down moves the list selection unless it is on the last item. The key is consumed
                // only while the list is visible, so otherwise the caret moves as usual.
                case Keys.Down:
                    if (autoComplementList.SelectedIndex < autoComplementList.Items.Count - 1 && autoComplementList.Visible)
                        autoComplementList.SelectedItem = autoComplementList.Items[autoComplementList.SelectedIndex + 1];
                    // Consumed even on the last item, so the caret does not move while the list is
                    // open.
                    if (autoComplementList.Visible) e.Handled = true;
                    return;
                case Keys.Up:
                    if (autoComplementList.SelectedIndex - 1 >= 0 && autoComplementList.Visible)
                        autoComplementList.SelectedItem = autoComplementList.Items[autoComplementList.SelectedIndex - 1];
                    if (autoComplementList.Visible) e.Handled = true;
                    return;
                // Tab commits the list selection when the list is visible. When it is hidden,
                // keyprocTabOrEnter does nothing and Scintilla inserts the tab.
                case Keys.Tab:
                    keyprocTabOrEnter(scintilla, e);
                    return;
                // Backspace hides both popups; the next typed character rebuilds them.
                case Keys.Back:
                    autoComplementList.Disappear();
                    tip.Disappear();
                    return;
                // Delete hides only the tip and keeps any open list.
                case Keys.Delete:
                    tip.Disappear();
                    return;

                // Return first hides the tip, then commits like Tab, but inserts only the function
                // name; see keyprocTabOrEnter.
                case Keys.Return:
                    tip.Disappear();
                    keyprocTabOrEnter(scintilla, e);
                    return;

                case Keys.Escape:
                    autoComplementList.Disappear();
                    tip.Disappear();
                    return;
                // Insert inserts the selected keyword's sample snippet instead of its name.
                case Keys.Insert:
                    keyprocInsert(scintilla, e);
                    return;
                default:

                    break;
            }

            string keyWork = string.Empty;
            string keyValue = string.Empty;
            // Guard for a key without a name; the list closes.
            if (string.IsNullOrEmpty(e.KeyCode.ToString().ToLower()))
            {
                autoComplementList.Disappear();
                return;
            }
            // Keys that are neither letters, underscore, digits nor one of the listed punctuation
            // key values close the list and stop here. The comment on the next line refers to
            // Keys.D0, which is mapped below to ")" with Shift held.
            if (charList.IndexOf(e.KeyCode.ToString().ToLower()) == -1 &&
               e.KeyValue != (int)Keys.OemPeriod && e.KeyValue != (int)Keys.OemMinus && e.KeyValue != (int)Keys.D9 &&
               e.KeyValue != (int)Keys.D0 && e.KeyValue != (int)Keys.Oemcomma && //跳出按键:数字0,左括号符
               e.KeyValue != (int)Keys.OemOpenBrackets && e.KeyValue != (int)Keys.OemCloseBrackets && e.KeyValue != (int)Keys.OemQuotes && !(e.KeyValue >= (int)Keys.D0 && e.KeyValue <= (int)Keys.D9))//使能输入时,智能提示
            {
                // Keys such as Space, Shift or F-keys close the list and end processing.
                autoComplementList.Disappear();
                return;
            }

            // Caret offset before the keystroke takes effect, which is where the word being typed
            // ends.
            int cp = scintilla.NativeInterface.GetCurrentPos();

            // Translates the raw key value into the character it will type. The mapping (OemPeriod ".",
            // OemMinus "-" or "_" with Shift, D9 "(" with Shift, D0 ")" with Shift, Oemcomma ",",
            // OemOpenBrackets "[", OemCloseBrackets "]", OemQuotes a double quote) is taken from the
            // branches below.
            if (e.KeyValue == (int)Keys.OemPeriod) keyValue = ".";
            else if (e.KeyValue == (int)Keys.OemMinus)
            {
                // Shift is detected from the KeyData text, such as "OemMinus, Shift", which yields
                // "_" instead of "-".
                if (e.KeyData.ToString().Contains("Shift"))
                {
                    keyValue = "_";
                }
                else
                    keyValue = "-";
            }
            else if (e.KeyValue == (int)Keys.D9)
            {
                // Plain 9 is a digit here, not "(". It hides the tip and stops without completion.
                if (e.KeyData.ToString().Contains("Shift"))
                {
                    keyValue = "(";
                }
                else
                {
                    tip.Disappear();
                    return;
                }
            }
            else if (e.KeyValue == (int)Keys.D0)
            {
                // Digit 0 never completes. With Shift it is ")", which ends the argument list, so
                // the tip is hidden.
                if (e.KeyData.ToString().Contains("Shift"))
                {
                    keyValue = ")";
                    tip.Disappear();
                }
                return;
            }
            else if (e.KeyValue == (int)Keys.Oemcomma)
            {
                // Only an unmodified comma passes, since any modifier changes the KeyData text to
                // something like "Oemcomma, Shift".
                if (e.KeyData.ToString() == "Oemcomma")
                {
                    keyValue = ",";
                }
                else
                {
                    return;
                }
            }
            else if (e.KeyValue >= (int)Keys.D0 && e.KeyValue <= (int)Keys.D9)
            {
                // D0 and D9 were handled above, so this covers 1 to 8, for example Keys.D5 gives
                // "D5" and then "5".
                keyValue = e.KeyCode.ToString().TrimStart(new char[] { 'D' });

            }
            else if (e.KeyValue == (int)Keys.OemOpenBrackets) keyValue = "[";//添加符号[的判断
            else if (e.KeyValue == (int)Keys.OemCloseBrackets) keyValue = "]";//添加符号]的判断
            else if (e.KeyValue == (int)Keys.OemQuotes) keyValue = "\"";//添加符号"的判断
            else keyValue = e.KeyCode.ToString().ToLower();
            // Word at the caret plus the typed character, for example "pri" followed by "n" gives
            // "prin".
            keyWork = scintilla.GetWordFromPosition(cp).Trim() + keyValue;
                        
            int currpos = scintilla.NativeInterface.GetCurrentPos();
            string datajs = string.Empty;
            try
            {
                string txt;
                int lin = scintilla.NativeInterface.LineFromPosition(currpos);
                // Tabs are replaced by this many spaces, so string indexes line up with the column
                // GetColumn reports, which counts a tab as the tab width.
                int tablen = scintilla.NativeInterface.GetTabWidth();
                txt = "";
                txt= txt.PadLeft(tablen, ' ');
                // Current line without the line break, with the typed character appended and tabs
                // expanded.
                string juststr = (scintilla.Lines.Current.Text.Replace("\r\n", "") + keyValue).Replace("\t", txt);
                int col = scintilla.NativeInterface.GetColumn(currpos);
                // Keeps the first col+1 characters, for example "x = Foo(a" stays whole when the
                // caret is at column 8 and "a" is typed.
                juststr = juststr.Substring(0, col + 1);
                string prefixChar = string.Empty;
                string wordStr = scintilla.GetWordFromPosition(cp).Trim();
                string nextP = "";
                // nextP is the character just before the word at the caret. If that character is a
                // single quote, the caret is inside a single-quoted string; tips then stop unless
                // a comma was typed.
                if (col-wordStr.Length-1 >= 0)
                {
                    nextP = juststr.Substring(col - wordStr.Length-1, 1);
                }
                if (nextP == "'" && keyValue != ",")
                {
                    tip.Disappear();
                    return;
                }
                // For an assignment only the right-hand side is examined, for example "x = Foo(1"
                // becomes " Foo(1".
                if (juststr.Contains("="))
                {
                    string[] datajsSpited = juststr.Trim().Split(new char[]{'='});
                    juststr = datajsSpited[datajsSpited.Length - 1];
                }
                // Inside a call, the name is the segment before the last "(". For example
                // "Foo(Bar(1" splits into Foo, Bar and 1, which gives "Bar", while datajs keeps
                // "Foo(Bar(1".
                if (juststr.Contains("("))
                {
                    string[] juststrNexttoprefixChar = Regex.Split(juststr, @"[(]+");
                    keyWork = juststrNexttoprefixChar[juststrNexttoprefixChar.Length - 2].Trim();
                    datajs = juststr.Trim();
                }
                else if (juststr.Contains("."))
                {
                    // Dotted text is kept whole, for example "obj.me", and serves both as data and
                    // as the completion filter.
                    datajs = juststr;
                    keyWork = datajs;
                }
                else
                {
                    // Plain word: the typed word itself is both data and filter.
                    datajs = keyWork;
                }

                // Operator precedence makes this (datajs non-empty and containing "(") or comma
                // typed. Either case means the caret is in an argument list, so this branch shows
                // or updates the parameter tip.
                if (!string.IsNullOrEmpty(datajs) && datajs.Contains("(") || keyValue == ",")
                {
                    // Typing "." inside an argument list shows neither a tip nor the list.
                    if (keyValue == "." )
                    {
                        return;//借点是函数的分区.
                    }

                    string keyWordsValue = string.Empty;
                    string varPrefix = string.Empty;
                    string varFunction = string.Empty;
                    string varNote = string.Empty;
                    string varParams = string.Empty;
                    string varParamsdesc = string.Empty;
                    string varPramsType = string.Empty;
                    string varParamsdefault = string.Empty;
                    // With a comma typed outside a call, datajs may be empty, so the word is used
                    // instead.
                    if (string.IsNullOrEmpty(datajs)) datajs = keyWork;
                    // charNum will hold the zero-based index of the argument being typed; ParamNum
                    // holds the declared parameter count.
                    int charNum = 0;
                    int ParamNum = 0;
                    // Strips everything from the first "(", for example "Foo(a,b" becomes "Foo".
                    if (keyWork.Contains("("))
                    {
                        keyWork = datajs.Substring(0, datajs.IndexOf('(')).Trim().TrimStart(new char[0]).TrimEnd(new char[0]);
                    }

                    // Description lookup order: Keywords, then LuaKeyWords, then NewFuncKeyWords
                    // (functions from required files), then DyncKeyWords (this script). The first
                    // non-empty value wins.
                    if (DesignView.Util.Strings.Keywords.ContainsKey(keyWork))
                    {
                        keyWordsValue = DesignView.Util.Strings.Keywords[keyWork];
                    }
                    if (string.IsNullOrEmpty(keyWordsValue))
                    {
                        if (DesignView.Util.Strings.LuaKeyWords.ContainsKey(keyWork) && 
                                !string.IsNullOrEmpty(DesignView.Util.Strings.LuaKeyWords[keyWork]))
                        {
                            keyWordsValue = DesignView.Util.Strings.LuaKeyWords[keyWork];
                            // LuaKeyWords values may end with a tag such as "<!--Function-->";
                            // everything from the last "<!--" on is removed, leaving the
                            // description itself.
                            if (keyWordsValue.EndsWith("-->"))
                            {
                                keyWordsValue = keyWordsValue.Substring(0, keyWordsValue.LastIndexOf("<!--")).Trim();
                            }
                        }
                    }
                    if (string.IsNullOrEmpty(keyWordsValue))
                    {
                        if (DesignView.Util.Strings.NewFuncKeyWords.ContainsKey(keyWork))
                        {
                            keyWordsValue = DesignView.Util.Strings.NewFuncKeyWords[keyWork];
                        }
                    }

                    if (string.IsNullOrEmpty(keyWordsValue))
                    {
                        if (DesignView.Util.Strings.DyncKeyWords.ContainsKey(keyWork))
                        {
                            keyWordsValue = DesignView.Util.Strings.DyncKeyWords[keyWork];                          
                        }
                    }

                    // Scope functions are skipped here unless they have a description of their
                    // own, because their arguments are completed from the scope list further down.
                    if (!KeyScopeTagList.Contains(Regex.Split(datajs, @"[(]")[0].Replace("\"", "")) ||
                        !string.IsNullOrEmpty(keyWordsValue))
                    {
                        // Only XML descriptions produce a tip. Their body carries FuncMorphology
                        // (the signature shown), FuncName, FuncDesc and Params/Para entries, as
                        // built by ProcessAddFunctionFromCat.
                        if (keyWordsValue.StartsWith(@"<?xml version=""1.0"" encoding=""UTF-8""?>"))
                        {
                            System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
                            xmlDocument.LoadXml(keyWordsValue);
                            System.Xml.XmlNode body = xmlDocument.SelectSingleNode("body");
                            varFunction = body.SelectSingleNode("FuncMorphology").InnerText;
                            varNote = body.SelectSingleNode("FuncName").InnerText;
                            varParams = body.SelectSingleNode("FuncDesc").InnerText;
                            // Commas already typed give the current argument index, for example
                            // "Foo(a, b" gives 1.
                            charNum = datajs.Split(new char[] { ',' }).Length - 1;
                            System.Xml.XmlNodeList nodeList = body.SelectNodes("Params/Para");
                            if (nodeList != null)
                            {
                                ParamNum = nodeList.Count;
                                // Details of the current parameter are read only when the index is
                                // within the declared parameters.
                                if (ParamNum > 0 && charNum < ParamNum)
                                {
                                    varPrefix = nodeList[charNum].Attributes["Name"].InnerText;
                                    varParamsdesc = nodeList[charNum].SelectSingleNode("ParamsDesc").InnerText;
                                    varPramsType = nodeList[charNum].SelectSingleNode("ParamsType").InnerText;                                  
                                    varParamsdefault = nodeList[charNum].SelectSingleNode("ParamsDefault").InnerText;
                                }
                            }
                                
                            // Past the last declared parameter there is nothing to describe, so
                            // the tip closes.
                            if (charNum >= ParamNum)
                            {
                                tip.Disappear();
                                return;
                            }


                            int HightLightStart = 0;
                            int HightLightEnd = 0;
                            // Computes the character range of the current parameter inside the
                            // signature by splitting it on commas.
                            if (varFunction.Contains(",") && charNum < ParamNum)
                            {
                                string[] funcParams = varFunction.Split(new char[] { ',' });

                                // For signature "Foo(a,b,c)" with charNum 0, the parts are
                                // "Foo(a", "b" and "c)", so the range is 4 to 5, which is "a".
                                if (charNum == 0)
                                {
                                    HightLightStart = funcParams[0].IndexOf("(") + 1;
                                    HightLightEnd = funcParams[0].Length;
                                }
                                else
                                {
                                    // Skips the earlier parts plus one comma each. For charNum 1
                                    // the start is len("Foo(a")+1 = 6, which is "b".
                                    int startIndex = 0;
                                    for (int i = 0; i < charNum; i++)
                                    {
                                        startIndex = startIndex + funcParams[i].Length + 1;
                                    }
                                    HightLightStart = startIndex;

                                    // A middle parameter spans its whole part. The last part also
                                    // holds ")", so one is taken off: for charNum 2 the start is 8
                                    // and the end is 8+2-1 = 9.
                                    if (charNum < ParamNum - 1)
                                    {
                                        HightLightEnd = HightLightStart + funcParams[charNum].Length;
                                    }
                                    else
                                    {
                                        HightLightEnd = HightLightStart + funcParams[charNum].Length - 1;
                                    }
                                }

                            }

                            // With one parameter the range runs from after "(" to before the final
                            // character, for example "Foo(a)" gives 4 to 5.
                            if (ParamNum == 1)
                            {
                                HightLightStart = varFunction.IndexOf("(") + 1;
                                HightLightEnd = varFunction.Length - 1;
                            }
                            // The caret position is converted to screen coordinates so the tip
                            // opens at the caret.
                            int pointX = scintilla.PointXFromPosition(scintilla.CurrentPos);
                            int pointY = scintilla.PointYFromPosition(scintilla.CurrentPos);
                            System.Drawing.Point point = scintilla.PointToScreen(new System.Drawing.Point(pointX, pointY));
                            tip.ShowCloseButton = true;
                            tip.HighLightStart = HightLightStart;
                            tip.HighLightEnd = HightLightEnd;
                            // Tip body lines: parameter name; "type" line (left blank when the
                            // type is empty or "any"); description; and a reference-value line
                            // only when a default exists.
                            string varParamsinfo = string.Format("参数:{0}\n{1}\n{2}\n{3}",
                                varPrefix,
                                (string.IsNullOrEmpty(varPramsType) ? "" : string.Format("{0}", (varPramsType == "any") ? "" : string.Format("类型:{0}", new object[] { varPramsType }))),
                                varParamsdesc,
                                string.IsNullOrEmpty(varParamsdefault) ? "" : string.Format("\n参考值：{0}", new object[] { varParamsdefault }));

                            // Shows the signature with the current parameter highlighted, plus the
                            // parameter details.
                            tip.ShowAt(point,varFunction, varParamsinfo);
                        }
                    }

                    // For non-scope functions typing ends here: no completion list is shown inside
                    // ordinary call arguments.
                    if (!KeyScopeTagList.Contains(Regex.Split(datajs, @"[(]")[0].Replace("\"", "")))
                    {
                        return;
                    }
                }
            }
            catch (Exception mesg)
            {
                // Any failure in the tip logic, such as malformed XML, is shown in a message box
                // and the keystroke gets no further handling.
                MessageBox.Show(mesg.Message);
                return;
            }

            // From here datajs decides the completion filter: a plain name, or for scope functions
            // the typed argument text.
            if (!string.IsNullOrEmpty(datajs))
            {
                // Outside scope functions, the filter is the name before "(" or the whole text.
                if (!KeyScopeTagList.Contains(Regex.Split(datajs, @"[(]")[0].Replace("\"", "")))
                {
                    // Example: "foo(" gives "foo", while "obj.me" stays "obj.me".
                    if (datajs.Contains("("))
                    {
                        keyWork = datajs.Substring(0, datajs.IndexOf('(')).TrimStart(new char[0]).TrimEnd(new char[0]).Trim();
                    }
                    else
                    {
                        keyWork = datajs.TrimStart(new char[0]).TrimEnd(new char[0]).Trim();
                    }
                }
                else
                {
                    // Right after "(" or a quote there is no argument text yet to filter by.
                    if (keyValue == "(" || keyValue == "\"")
                    {
                        return;
                    }
                    // Parts of the text split on "(", for example "GetProperty(\"bt" gives
                    // GetProperty and "bt (with its quote).
                    string[] scopeParts = Regex.Split(datajs, @"[(]");
                    // The setter functions receive a property string after the control. Once that
                    // point is reached, the property builder opens instead of the list.
                    if (keyWork == "SetPropertyByFlag" ||
                        keyWork == "SetProperty" ||
                        keyWork == "SetParentFormProperty")
                    {
                        // One comma and two quotes, as in SetProperty("ctl", splits into 2 parts
                        // on "," and 3 parts on the quote, so the property builder opens.
                        if (Regex.Split(datajs, @"[,]").Length == 2 && Regex.Split(datajs, "\"").Length == 3)
                        {
                            tip.Disappear();
                            GenControlPropertyStringToolStripMenuItem_Click(null, null);
                            return;
                        }
                        else if (scopeParts.Length > 1)
                        {
                            // Otherwise the filter is the argument text without quotes, for
                            // example "bt".
                            keyWork = scopeParts[1].Replace("\"", "");
                        }
                    }
                    else if (scopeParts.Length > 1)
                    {
                        // Other scope functions filter by their argument text the same way.
                        keyWork = scopeParts[1].Replace("\"", "");
                    }
                }
            }

            // keyWork "-" means a dash typed where no word is under the caret. The check below
            // looks for a third dash after "--", which starts a doc comment for the function
            // defined on the next line.
            if (keyWork == "-")
            {
                int lineCurrent = scintilla.NativeInterface.LineFromPosition(currpos);
                // At least two characters must precede the caret for the two-dash check to be
                // possible.
                if (scintilla.NativeInterface.GetColumn(currpos) > 1)
                {
                    char _char = scintilla.NativeInterface.GetCharAt(currpos - 1);
                    string tthis = _char.ToString();
                    string tprev = scintilla.NativeInterface.GetCharAt(currpos - 2).ToString();
                    // Both characters before the caret are dashes, so this keystroke makes "---".
                    if (tthis == "-" && tprev == "-")
                    {
                        tip.Disappear();
                        autoComplementList.Disappear();
                        string prestr = string.Empty;
                        string prelinstr = string.Empty;
                        scintilla.NativeInterface.GetLine(lineCurrent, out prelinstr);

                        if (!string.IsNullOrEmpty(prelinstr))
                        {
                            string txt = string.Empty;
                            txt = txt.PadLeft(scintilla.NativeInterface.GetTabWidth(), ' ');
                            // Leading indentation of the current line with tabs expanded and
                            // trailing dashes removed. It is kept only if nothing but whitespace
                            // remains, so the generated lines line up under the dashes.
                            prestr = prelinstr.Replace("\t", txt).Replace("\r\n", "").TrimEnd(new char[] { '-' });
                        }
                        // A line with code before the dashes gets no indentation prefix.
                        if (!Regex.Match(prestr, @"^(\s)*$").Success)
                        {
                            prestr = "";
                        }
                        // A next line must exist to hold a definition.
                        if (scintilla.NativeInterface.GetLineCount() > lineCurrent + 1)
                        {
                            string nextlinestr = string.Empty;
                            scintilla.NativeInterface.GetLine(lineCurrent + 1, out nextlinestr);
                            // The doc template is generated only when the next line is a function
                            // definition.
                            if (Regex.Match(nextlinestr, C_PREFIX_MORPHOLOGY, RegexOptions.IgnoreCase).Success)
                            {
                                // Needs cat from an earlier extraction. Start lines are compared
                                // with Scintilla's zero-based line numbers.
                                for (int i = 0; i < cat.OwnedFunctions.Count; i++)
                                {
                                    // Matches the function that starts on the next line.
                                    if (cat.OwnedFunctions[i].FuncStartLine == lineCurrent + 1)
                                    {
                                        string mulitlineComment = "功能描述";
                                        foreach (KeyValuePair<string, SMUtility.Tools.ParamsClass>
                                                                kvp in cat.OwnedFunctions[i].Parms)
                                        {
                                            // Appends one "--@param name any <placeholder>" line
                                            // per declared parameter, each prefixed with the
                                            // indentation prefix; two parameters produce two such
                                            // lines under the heading placeholder.
                                            mulitlineComment += "\r\n" + prestr + string.Format("--@param {0} any {1}",
                                                                                    kvp.Key, "参数含义");
                                        }
                                        // Inserted at the caret, after the three dashes, as one
                                        // block.
                                        scintilla.NativeInterface.InsertText(scintilla.CurrentPos, mulitlineComment);
                                        return;
                                    }
                                }
                                // A definition line with no matching extracted function gets
                                // nothing, and the list stays closed.
                                return;
                            }
                        }
                    }
                }
            }

            // Opens the list on the first item whose text starts with the filter, ignoring case,
            // and positions it near the caret.
            for (int i = 0; i < autoComplementList.Items.Count; i++)
            {
                if ((autoComplementList.Items[i] as DesignView.CustomControls.AutoComplementList.MyItem).Text.ToLower().StartsWith(keyWork.ToLower()))
                {
                    autoComplementList.ClearSelected();
                    // If the list would cross the editor's right edge, it is pinned to the right
                    // side instead of following the caret.
                    if ((scintilla.PointXFromPosition(scintilla.CurrentPos) + autoComplementList.Width > scintilla.Width))
                    {
                        //凡是到右边的界了，就改变了坐标，autoComplete自动出现在左边              
                        autoComplementList.Left = scintilla.Right - autoComplementList.Width - 17;
                    }
                    else
                    {                                                
                        autoComplementList.Left = scintilla.PointXFromPosition(scintilla.CurrentPos);
                    }
                    // If there is no room below the caret line, the list opens above it.
                    if ((scintilla.PointYFromPosition(scintilla.CurrentPos) + autoComplementList.Height > scintilla.Height))
                    {                        
                        autoComplementList.Top = scintilla.PointYFromPosition(scintilla.CurrentPos) - autoComplementList.Height;
                    }
                    else
                    {                        
                        // Otherwise it opens 15 px below the caret's y position.
                        autoComplementList.Top = scintilla.PointYFromPosition(scintilla.CurrentPos) + 15;
                    }
                    // Scrolls the match to the top of the visible items and selects it.
                    autoComplementList.TopIndex = i;
                    autoComplementList.SelectedItem = autoComplementList.Items[i];  
                    
                    showList = true;
                    break;

                }
            }

            // The height is reset to 150 each time the list is shown.
            if (showList)
            {
                autoComplementList.Height = 150;
                autoComplementList.Show();
                return;
            }
            // No item starts with the filter, so the list closes.
            autoComplementList.Disappear();
        }

        /// <summary>
        /// Commits the list selection for Tab or Return; it does nothing while the list is hidden.
        /// Ordinary items replace the typed prefix with the item text, while WorkSpace items open
        /// the scope picker. Afterwards a require line may be added for the item's category.
        /// </summary>
        public void keyprocTabOrEnter(ScintillaNet.Scintilla scintilla, KeyEventArgs e)
        {

            // While hidden, e.Handled stays false, so Scintilla handles Tab or Return itself.
            if ((autoComplementList.Visible))
            {
                // Signature text the list reports for its current item.
                string funMorph = autoComplementList.Funcmorphology.ToString();
                // Return inserts only the name: for items not tagged "WorkSpace", everything from
                // the first "(" is cut, for example "Foo(a,b)" gives "Foo". Tab inserts the full
                // signature.
                if (e.KeyCode == Keys.Return)
                {
                    if (autoComplementList.SelectedItem != null)
                    {

                        // WorkSpace items keep their full text, because it is used to find the
                        // matching tree node.
                        if (!(autoComplementList.SelectedItem as DesignView.CustomControls.AutoComplementList.MyItem).Tag.Equals("WorkSpace"))
                        {
                            if (funMorph.Contains("("))
                            {
                                funMorph = Regex.Split(funMorph, @"[(]+", RegexOptions.IgnoreCase)[0];
                            }
                        }
                    }
                    else
                    {
                        // Return with nothing selected closes both popups and leaves Handled
                        // unset, so a line break is inserted.
                        tip.Disappear();
                        autoComplementList.Disappear();
                        return;
                    }

                }

                var xmlNode = "";
                string delCmd = string.Empty;
                // Removes the typed prefix first, so the inserted text replaces it instead of
                // following it.
                DelInputWord(scintilla, funMorph);
                // WorkSpace items open the target scope form and select the node named
                // "WorkSpace(<item>)" instead of inserting text.
                if (!(autoComplementList.SelectedItem as DesignView.CustomControls.AutoComplementList.MyItem).Tag.Equals("WorkSpace"))
                {
                    AddWord(scintilla, funMorph);
                }
                else
                {
                    // Re-creates the form when the previous one was closed.
                    if (targetScopeForm.IsDisposed)
                    {
                        GetTargetScope();
                    }
                    targetScopeForm.Show();
                    // For the item "main" the node text looked for is "WorkSpace(main)".
                    string text = string.Format("{0}{1}{2}", "WorkSpace(", funMorph, ")");
                    foreach (TreeNode node in targetScopeForm.treeView1.Nodes)
                    {
                        if (node.Text == text)
                        {
                            targetScopeForm.treeView1.SelectedNode = node;
                            targetScopeForm.treeView1.Select();
                            break;
                        }
                    }
                }
                // Marks the key handled so the Tab or line break itself is not inserted.
                e.Handled = true;
                autoComplementList.Disappear();
                {
                    // After a commit, the item's XML description is consulted; its Category may
                    // name a file that needs a require line.
                    if (DesignView.Util.Strings.Keywords.ContainsKey(funMorph))
                    {
                        delCmd = DesignView.Util.Strings.Keywords[funMorph].ToString();
                        // Only XML descriptions carry a Category. A parse failure is swallowed by
                        // the empty catch.
                        if (delCmd.StartsWith(@"<?xml version=""1.0"" encoding=""UTF-8""?>"))
                        {
                            try
                            {
                                System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
                                xmlDocument.LoadXml(delCmd);
                                System.Xml.XmlNode body = xmlDocument.SelectSingleNode("body");
                                xmlNode = body.SelectSingleNode("Category").InnerText;
                                tip.Disappear();
                                autoComplementList.Disappear();
                                // AddRequireFile itself skips api, sealed, lapi and lapi_nogw as
                                // well as empty names.
                                if (!xmlNode.Equals("LAPI") || xmlNode.Equals("LAPI_NOGW"))
                                {
                                    AddRequireFile(xmlNode);
                                }
                            }
                            catch
                            {

                            }
                        }
                    }
                    
                }

            }
        }
        /// <summary>
        /// Insert key: while the list is visible, replaces the typed prefix with the Sample snippet
        /// from the selected keyword's XML description. The description is looked up in Keywords,
        /// then LuaKeyWords. Without a non-empty sample, only the popups close.
        /// </summary>
        public void keyprocInsert(ScintillaNet.Scintilla scintilla, KeyEventArgs e)
        {
            if ((autoComplementList.Visible))
            {
                string funMorph = autoComplementList.Funcmorphology.ToString();
                // Trimmed to the name before "(", which is the dictionary key form.
                if (funMorph.Contains("("))
                {
                    funMorph = Regex.Split(funMorph, @"[(]+", RegexOptions.IgnoreCase)[0];
                }
                string delCmd = string.Empty;
                string snippet = string.Empty;
                string keywordDesc = string.Empty;
                // Consumed so Insert does not also toggle Scintilla's overtype mode while the list
                // is open.
                e.Handled = true;
                tip.Disappear();
                autoComplementList.Disappear();
                // Keywords is tried first, then LuaKeyWords with its trailing tag removed.
                if (DesignView.Util.Strings.Keywords.ContainsKey(funMorph))
                {
                    delCmd = DesignView.Util.Strings.Keywords[funMorph].ToString();
                }
                // LuaKeyWords is consulted only when Keywords gave nothing.
                if (string.IsNullOrEmpty(delCmd))
                {
                    if (DesignView.Util.Strings.LuaKeyWords.ContainsKey(funMorph) && 
                        !string.IsNullOrEmpty(DesignView.Util.Strings.LuaKeyWords[funMorph]))
                    {
                        delCmd = DesignView.Util.Strings.LuaKeyWords[funMorph];
                        if (delCmd.EndsWith("-->"))
                        {
                            delCmd = delCmd.Substring(0, delCmd.LastIndexOf("<!--")).Trim();
                        }
                    }
                }
                if (!string.IsNullOrEmpty(delCmd))
                {
                    // Only XML descriptions can carry a Sample; parsing errors are ignored.
                    if (delCmd.StartsWith(@"<?xml version=""1.0"" encoding=""UTF-8""?>"))
                    {
                        try
                        {
                            System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
                            xmlDocument.LoadXml(delCmd);
                            System.Xml.XmlNode body = xmlDocument.SelectSingleNode("body");
                            keywordDesc = body.SelectSingleNode("Category").InnerText;
                            // Sample is optional in the XML; without it nothing is inserted.
                            if (body.SelectSingleNode("Sample") != null)
                            {
                                snippet = body.SelectSingleNode("Sample").InnerText;
                                if (!string.IsNullOrEmpty(snippet))
                                {
                                    // The prefix is deleted only when a snippet will replace it.
                                    DelInputWord(scintilla, funMorph);
                                    AddWord(scintilla, snippet);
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
        /// Deletes the word left of the caret. If the word being inserted is qualified, as in
        /// "a.b", and the word before the caret equals its qualifier "a", the dot and the qualifier
        /// are deleted too, so the qualifier is not typed twice. Errors are ignored.
        /// </summary>
        public static void DelInputWord(ScintillaNet.Scintilla scintilla, string strWord)
        {
            string[] lines = strWord.Split("\r\r".ToCharArray());
            int tabwidth = scintilla.NativeInterface.GetTabWidth();

            // Removes the partial word left of the caret.
            scintilla.Commands.Execute(ScintillaNet.BindableCommand.DelWordLeft);
            string lastTxt = string.Empty;
            lastTxt.PadLeft(tabwidth, ' ');
            try
            {
                string sCurrentLineText = scintilla.Lines.Current.Text.Replace("\r\n", "").Replace("\t", lastTxt);
                int cp = scintilla.NativeInterface.GetCurrentPos();
                int col = scintilla.NativeInterface.GetColumn(cp);
                if (col > 0)
                {
                    // Word just before the caret, compared against the part before the first dot
                    // of the inserted word.
                    string prefixChar = scintilla.GetWordFromPosition(cp - 1);
                    // Only qualified names, those containing ".", need the extra deletion.
                    if (strWord.Contains("."))
                    {
                        // Example: inserting "string.format" when "string" precedes the caret.
                        // DeleteBack removes the dot and DelWordLeft removes "string".
                        if (prefixChar == strWord.Split(new char[] { '.' })[0])
                        {
                            scintilla.Commands.Execute(ScintillaNet.BindableCommand.DeleteBack);
                            scintilla.Commands.Execute(ScintillaNet.BindableCommand.DelWordLeft);
                        }
                    }
                }


            }
            catch
            {

            }
        }
        /// <summary>
        /// Inserts text at the caret. Every line it spans is then set to the current line's
        /// indentation, rounded up to a multiple of the tab width, and the caret is moved past the
        /// insertion.
        /// </summary>
        public static void AddWord(ScintillaNet.Scintilla scintilla, string strWord)
        {
            // Splitting on CR counts the inserted lines, for example "a\r\nb" gives two parts, so
            // two lines are re-indented.
            string[] lines = strWord.Split("\r\r".ToCharArray());

            int tabwidth = scintilla.NativeInterface.GetTabWidth();
            ScintillaNet.Line line = scintilla.Lines.FromPosition(scintilla.CurrentPos);
            int startLine = line.Number;
            // Indentation of the caret line in columns.
            int indent = scintilla.Lines[startLine].Indentation;
            int mod = indent % tabwidth;
            string lastTxt = string.Empty;
            lastTxt.PadLeft(tabwidth, ' ');
            // Rounds up to the next tab stop, for example tab width 4 and indentation 6 give mod
            // 2, so 8.
            if (mod != 0) indent += (tabwidth - mod);
            // Inserted at the caret.
            scintilla.NativeInterface.InsertText(scintilla.CurrentPos, strWord);
            // Sets the same indentation on the start line and on each following line the text
            // spans.
            for (int l = startLine; l < startLine + lines.Length; l++) scintilla.NativeInterface.SetLineIndentation(l, indent);
            // Advances the caret by the inserted length.
            scintilla.CurrentPos = scintilla.CurrentPos + strWord.Length;
        }
        /// <summary>
        /// Prepends require("name") at the very top of the document, unless the last extraction
        /// already lists that name in cat.RequireList. Library names and empty names are ignored.
        /// </summary>
        public void AddRequireFile(string fileName)
        {
            // These names are compared case-insensitively and never get a require line.
            if (fileName.ToLower().Equals("api") ||
                fileName.ToLower().Equals("sealed") ||
                fileName.ToLower().Equals("lapi") ||
                fileName.ToLower().Equals("lapi_nogw")
                ) return;
            if (string.IsNullOrEmpty(fileName)) return;
            string requireInfo = "require(\"" + fileName + "\")";
            // Needs cat from an earlier extraction; a repeated request for an already required
            // name changes nothing.
            if (!cat.RequireList.Contains(fileName))
            {
                // For "mylib" the inserted text is require("mylib") followed by a newline, at
                // offset 0.
                ScintillaControl.NativeInterface.InsertText(0, requireInfo + "\n");
            }
        }
        /// <summary>
        /// When the list reports an added word, a synthetic Return KeyDown commits it through the
        /// same path as pressing Return.
        /// </summary>
        void autoComplementList_OnWordAdded(object sender, DesignView.CustomControls.AutoComplementList.AddWordEventArgs e)
        {
            // Reaches the Return case of ScintillaControl_KeyDown, which hides the tip and calls
            // keyprocTabOrEnter.
            ScintillaControl_KeyDown(ScintillaControl, new KeyEventArgs(Keys.Return));

        }

        #endregion

        /// <summary>
        /// Hides the hover balloon when the pointer leaves the editor.
        /// </summary>
        private void ScintillaControl_MouseLeave(object sender, EventArgs e)
        {
            balloon.Disappear();
        }

        /// <summary>
        /// Empty handler; the IsDisplayNote setter adds and removes it.
        /// </summary>
        private void ScintillaControl_MouseMove(object sender, MouseEventArgs e)
        {
        }
        /// <summary>
        /// Expands every fold through the shared editor helper (second argument false).
        /// </summary>
        private void unfoldAllMenuItem_Click(object sender, EventArgs e)
        {            
            StrategyStudio.CustomControls.LuaEditorControl.FoldAll(ScintillaControl, false);
        }

        /// <summary>
        /// Toggles the fold that contains the caret line.
        /// </summary>
        private void foldMenuItem_Click(object sender, EventArgs e)
        {            
            ScintillaControl.Lines.FromPosition(ScintillaControl.CurrentPos).ToggleFoldExpanded();
        }
        /// <summary>
        /// Collapses every fold through the shared editor helper (second argument true).
        /// </summary>
        private void foldAllMenuItem_Click(object sender, EventArgs e)
        {
            StrategyStudio.CustomControls.LuaEditorControl.FoldAll(ScintillaControl, true);
        }
        /// <summary>
        /// Opens the scope picker as a non-modal window owned by this form; picking a scope raises
        /// TargetScopeForm_GenerateScopeEvent.
        /// </summary>
        private void genTargetScopeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TargetScopeForm updateDlg = GetTargetScope();
            // Owned by this form, so it stays above it and closes with it.
            updateDlg.Show(this);
        }

        /// <summary>
        /// Lazily creates and initializes the scope picker for the current workspace and subscribes
        /// to its result event. A disposed form is replaced. Requires CurrentWorkSpacePart to be
        /// set.
        /// </summary>
        public TargetScopeForm GetTargetScope()
        {

            // Null or disposed both lead to a fresh instance; otherwise the existing one is
            // returned unchanged.
            if (targetScopeForm == null || targetScopeForm.IsDisposed)
            {
                targetScopeForm = new TargetScopeForm();
                System.Threading.Thread.Sleep(2);
                targetScopeForm.InitTargetScopeForm();
                // The picker shows scopes for this workspace ID.
                targetScopeForm.CurrentWorkspaceID = this.CurrentWorkSpacePart.WorkSpaceID;
                // Subscribed once per instance, since this branch runs once per created form.
                targetScopeForm.GenerateScopeEvent += new EventHandler(TargetScopeForm_GenerateScopeEvent);
            }

            return targetScopeForm;
        }
        /// <summary>
        /// Inserts the picked scope text at the caret. Null or empty text is ignored.
        /// </summary>
        private void TargetScopeForm_GenerateScopeEvent(object sender, EventArgs e)
        {
            TargetScopeForm tForm = (TargetScopeForm)sender;
            // The sender is the picker that raised the event.
            if (tForm.ScopeText != null && tForm.ScopeText.Length > 0)
            {
                ScintillaControl.InsertText(ScintillaControl.CurrentPos, tForm.ScopeText);
            }
        }
        private void deleteToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            DeleteSelection();
        }


        /// <summary>
        /// Binds the editor to a node's OnClick child, creating it when missing. It then loads the
        /// workspace's LuaScript (not the OnClick text), selects the OnClick text in the tree panel
        /// and clears the modified mark.
        /// </summary>
        public void InitScript(System.Xml.XmlNode xmlNode)
        {
            System.Xml.XmlNode luanode = null;
            // Name comparison ignores case, so "onclick" or "OnClick" both match.
            foreach (System.Xml.XmlNode item in xmlNode.ChildNodes)
            {
                if (item.Name.ToUpper() == "ONCLICK")
                {
                    luanode = item;
                    break;
                }
            }
            // A missing OnClick child is created in the shared XML document and appended to the
            // given node.
            if (luanode == null)
            {
                luanode = global::UserDesign.SMGui.Common.XmlHandler.GetInstance4XML().XmlDoc.CreateNode(System.Xml.XmlNodeType.Element, "OnClick", "");
                xmlNode.AppendChild(luanode);
            }
            onclickNode = luanode;
            // The CodeText setter also clears undo history, so the load itself cannot be undone.
            CodeText = global::UserDesign.SMGui.Common.XmlHandler.GetInstance4XML().WorkSpacePart.LuaScript;
            // The OnClick text names the function to select.
            luaTreePanel1.SetSelectedItem(luanode.InnerText);
            readToCheck = true;
            // Loading raised TextChanged, which marked the form modified and appended "*" to the
            // title; this removes both.
            SetModify(false);
        }

        /// <summary>
        /// Loads the LuaScript or BgLuaScript child of the current workspace's object node and
        /// titles the form to match. If the node is missing, the editor stays empty.
        /// </summary>
        public void InitScript(int xmlpos, bool isluascript)
        {
            // Requires CurrentWorkSpacePart; the flag picks which child node is read.
            System.Xml.XmlNode luanode = global::UserDesign.SMGui.Common.XmlHandler.GetInstance4XML().SelectSingleXmlNode(m_CurrentWorkSpacePart.ObjectXmlNode, isluascript ? "LuaScript" : "BgLuaScript");
            // Stored so that save and close write back to the same node.
            IsLuaScript = isluascript;
            if (isluascript)
            {
                this.Text = "LuaScript编辑器";
            }
            else
            {
                this.Text = "BgLuaScript编辑器";
            }
            // No node leaves the title without "*" and the text unchanged.
            if (luanode == null)
            {
                return;
            }
            // The title is set before loading, so the "*" that TextChanged appends is the
            // character SetModify(false) removes.
            CodeText = luanode.InnerText;

            // Example: "LuaScript" title plus "*" on load, then back to the plain title here.
            SetModify(false);
            readToCheck = true;
            // Processes pending window messages, including work the background loops posted with
            // BeginInvoke.
            System.Windows.Forms.Application.DoEvents();
        }

        public int Oldline
        {
            get { return oldline; }
            set { oldline = value; }
        }

        public TargetScopeForm TargetScopeForm
        {
            get { return targetScopeForm; }
            set { targetScopeForm = value; }
        }

        public global::UserDesign.SMGui.Common.WorkSpacePart CurrentWorkSpacePart
        {
            get { return m_CurrentWorkSpacePart; }
            set { m_CurrentWorkSpacePart = value; }
        }

        /// <summary>
        /// Setting this also creates or reuses the scope picker and registers each workspace scope
        /// name as a completion word. It must therefore be assigned after CurrentWorkSpacePart, and
        /// tsbtnSave_Click assigns it on every save.
        /// </summary>
        public string OrignalLuaText
        {
            get { return m_orignalLuaText; }
            set
            {
                m_orignalLuaText = value;
                // Ensures TargetScopeForm exists before ProcessTargetScopeDict reads its tree.
                GetTargetScope();
                // Adds the picker's root node names to WorkSpceKeyWords.
                ProcessTargetScopeDict();
            }
        }

        public string OriganlFunctionName
        {
            get { return m_origanlFunctionName; }
            set { m_origanlFunctionName = value; }
        }

        /// <summary>
        /// Turns hover handling on or off by subscribing or unsubscribing
        /// ScintillaControl_MouseMove.
        /// </summary>
        public bool IsDisplayNote
        {
            get { return m_IsDisplayNote; }
            set 
            {
                // Subscribes only on a false-to-true change, so the handler is never added twice.
                if (value)
                {
                    if (!m_IsDisplayNote)
                    {
                        this.ScintillaControl.MouseMove += new MouseEventHandler(ScintillaControl_MouseMove);
                    }
                }
                else
                {
                    // Removing a handler that is not subscribed leaves the event unchanged.
                    this.ScintillaControl.MouseMove -= new MouseEventHandler(ScintillaControl_MouseMove);
                }

                m_IsDisplayNote = value; 
            }
        }

        public bool HasChangeLine4GetFunction
        {
            get { return m_hasChangeLine4GetFunction; }
            set { m_hasChangeLine4GetFunction = value; }
        }

        public int Oldlineinfunc
        {
            get { return oldLineInFunc; }
            set { oldLineInFunc = value; }
        }

        /// <summary>
        /// Records the caret line and finds the extracted function that contains it. When the caret
        /// moves from inside a function to outside every function, in-function tracking resets and
        /// a rescan is flagged for CheckIsInFuncLoop.
        /// </summary>
        public int Newline
        {
            get { return newline; }
            set 
            {
                newline = value;
                // Seeds the in-function start line only when tracking is idle at -1.
                if (Oldlineinfunc == -1) Oldlineinfunc = newline;
                // Without an extraction result there is no function to be in, so the name is
                // cleared.
                if (Cat != null)
                {
                    int posflag = 0;
                    if (Cat.OwnedFunctions.Count > 0)
                    {
                        for (int i = 0; i < Cat.OwnedFunctions.Count; i++)
                        {
                            if (newline >= Cat.OwnedFunctions[i].FuncStartLine && newline <= Cat.OwnedFunctions[i].FuncEndLine)
                            {
                                CurPosFuncName = Cat.OwnedFunctions[i].FuncName;
                                posflag = 1;
                                break;
                            }
                        }
                        // Leaving a function resets tracking and flags the in-function rescan.
                        // When no function was set before, nothing changes.
                        if(posflag==0 && !string.IsNullOrEmpty(curPosFuncName))
                        {
                            CurPosFuncName = "";
                            Oldlineinfunc = -1;
                            HasChangeLine4GetFunction = true;
                            return;
                        }
                    }
                }
                else
                {
                    // No extraction yet, so the caret counts as outside any function.
                    CurPosFuncName = "";
                }
                
            }
        }

        /// <summary>
        /// Read on the CheckIsInFuncLoop thread and written on the UI thread through
        /// ChkAutoComplementListIsShow.
        /// </summary>
        public bool DelayGetFunctionInFunc
        {
            get { return delayGetFunctionInFunc; }
            set { delayGetFunctionInFunc = value; }
        }

        /// <summary>
        /// Assigned on background threads by GetFunction and GetFunctionInFunc, and read on the UI
        /// thread.
        /// </summary>
        public SMUtility.Tools.CategoryNew Cat
        {
            get { return cat; }
            set { cat = value; }
        }

        /// <summary>
        /// Empty means outside any function; see curPosFuncName.
        /// </summary>
        public string CurPosFuncName
        {
            get { return curPosFuncName; }
            set { curPosFuncName = value; }
        }

        /// <summary>
        /// Same value as isLuaScript; true selects the LuaScript node.
        /// </summary>
        public bool IsLuaScript
        {
            get { return isLuaScript; }
            set { isLuaScript = value; }
        }

        #region "实现注释方法"
        /// <summary>
        /// For a letter or underscore typed, opens Scintilla's own completion popup, and cancels it
        /// again when its selected index is below 1.
        /// </summary>
        private void scintilla_CharAdded(object sender, ScintillaNet.CharAddedEventArgs e)
        {
            ScintillaNet.Scintilla scintilla = sender as ScintillaNet.Scintilla;

            // Find the word start
            if (charList.IndexOf(e.Ch.ToString().ToLower()) != -1)
            {
                // Shown first, so SelectedIndex reflects the popup's match.
                scintilla.AutoComplete.Show();
                if (scintilla.AutoComplete.SelectedIndex < 1)
                {
                    scintilla.AutoComplete.Cancel();
                }
            }
        }
        /// <summary>
        /// Alt+Right opens the completion list with its first item selected, without repositioning
        /// it.
        /// </summary>
        private void ScintillaControl_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.Alt && e.KeyCode == Keys.Right)
            {
                autoComplementList.SelectedIndex = 0;
                autoComplementList.Show();
            }
        }

        private void ChangeAutoCompleteList()
        {

        }
        #endregion

        /// <summary>
        /// Jumps to the next line carrying a marker. When none exists, the caret stays put.
        /// </summary>
        public void FindNextMark()
        {
            // Searched once to check for a marker and again to read its line.
            if (!(ScintillaControl.Markers.FindNextMarker() == null))
            {
                int nextMarkLine = ScintillaControl.Markers.FindNextMarker().Number;
                ScintillaControl.GoTo.Line(nextMarkLine);
            }
        }

        /// <summary>
        /// Same as FindNextMark, searching backwards.
        /// </summary>
        public void FindPreMark()
        {
            if (!(ScintillaControl.Markers.FindPreviousMarker() == null))
            {
                int nextMarkLine = ScintillaControl.Markers.FindPreviousMarker().Number;
                ScintillaControl.GoTo.Line(nextMarkLine);
            }
        }

        /// <summary>
        /// Toggles bookmark marker 1 on the current line: it is added when the selection's first
        /// line has no markers, and deleted otherwise.
        /// </summary>
        public void AddOrDeleteMark()
        {
            // The marker mask of the selection's first line decides between adding and deleting; a
            // mask of 0 means no marker on that line.
            int curLine = ScintillaControl.Selection.Range.StartingLine.Number;
            // Any marker on the line, not only marker 1, makes the mask non-zero.
            int markArg = ScintillaControl.Markers.GetMarkerMask(curLine);
            if (markArg == 0)
            {
                ScintillaControl.Lines.Current.AddMarker(1);
            }
            else
            {
                ScintillaControl.Lines.Current.DeleteMarker(1);
            }
        }

        /// <summary>
        /// Adds 4 columns of indentation to every line in the selection, including partly selected
        /// first and last lines, whatever the tab width.
        /// </summary>
        public void InDent()
        {
            int startLine = ScintillaControl.Selection.Range.StartingLine.Number;
            int endLine = ScintillaControl.Selection.Range.EndingLine.Number;
            for (int i = startLine; i <= endLine; i++)
            {
                int tabsize = ScintillaControl.NativeInterface.GetLineIndentation(i);
                // Example: indentation 8 becomes 12.
                ScintillaControl.NativeInterface.SetLineIndentation(i, tabsize + 4);
            }
        }

        /// <summary>
        /// Removes 4 columns from every selected line; for example 12 becomes 8.
        /// </summary>
        public void OutDent()
        {
            int startLine = ScintillaControl.Selection.Range.StartingLine.Number;
            int endLine = ScintillaControl.Selection.Range.EndingLine.Number;
            for (int i = startLine; i <= endLine; i++)
            {
                int tabsize = ScintillaControl.NativeInterface.GetLineIndentation(i);
                // Applied line by line, so lines with less indentation are handled one at a time.
                ScintillaControl.NativeInterface.SetLineIndentation(i, tabsize - 4);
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

        /// <summary>
        /// Repeats the last search from the find window without reopening it.
        /// </summary>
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
        /// <summary>
        /// Saves by language. Lua writes the text into the workspace XML, refreshes the saved-text
        /// copy, clears the modified mark, then notifies subscribers or reloads the main XML editor
        /// and restores its caret. Js writes to a file, asking for the path only the first time.
        /// </summary>
        private void tsbtnSave_Click(object sender, EventArgs e)
        {
            // Lua and Js are the two languages handled.
            switch (this.pl)
            {
                case Design.ProgramLanguage.Lua:
                    // isLuaScript picks the target node, matching the one InitScript loaded.
                    System.Xml.XmlNode luanode = global::UserDesign.SMGui.Common.XmlHandler.GetInstance4XML().GetXmlNode(m_CurrentWorkSpacePart.ObjectXmlNode, isLuaScript ? "LuaScript" : "BgLuaScript");
                    // Writes the editor text into the XML node.
                    luanode.InnerText = ScintillaControl.Text;
                    // Goes through the property, which also refreshes the scope picker and its
                    // keywords.
                    OrignalLuaText = ScintillaControl.Text;

                    // The workspace dictionary entry is updated too, for the LuaScript case only.
                    string workSpaceID = m_CurrentWorkSpacePart.WorkSpaceID;
                    global::UserDesign.SMGui.Common.WorkSpacePart workSpacePart = global::UserDesign.SMGui.Common.XmlHandler.GetInstance4XML().WorkSpacePartDic[workSpaceID];
                    // BgLuaScript text is kept only in its XML node.
                    if (isLuaScript) workSpacePart.LuaScript = OrignalLuaText;

                    // Clears the modified flag and removes the "*" from the title.
                    SetModify(false);
                    // Subscribers get the saved node as sender and this form in
                    // SaveChangeEventArgs.Obj4Args. Without subscribers, the main form's XML
                    // editor reloads instead.
                    if (pm != null)
                    {
                        // Obj4Args carries this form so a subscriber can reach the editor.
                        SaveChangeEventArgs sce = new SaveChangeEventArgs();
                        sce.Obj4Args = this;
                        pm(luanode, sce);
                    }                                      
                    else
                    {
                        // No subscriber: the main XML editor reloads so it shows the new script.
                        StrategyStudio.MainForms.MainForm.Instance.CurrentXmlEditorControl.LoadXml();
                    }

                    // Restores the main XML editor's caret to its stored position after the
                    // reload, when that position is above 0.
                    if (StrategyStudio.MainForms.MainForm.Instance.CurrentXmlEditorControl.Pos > 0)
                    {                        
                        StrategyStudio.MainForms.MainForm.Instance.CurrentXmlEditorControl.scintilla.CurrentPos = StrategyStudio.MainForms.MainForm.Instance.CurrentXmlEditorControl.Pos;
                    }
                    break;
                // Js text lives only in a file, not in the workspace XML.
                case Design.ProgramLanguage.Js:
                    // First save asks for a path through SaveTextToFile, which stores it in
                    // savePath.
                    if (string.IsNullOrEmpty(savePath))
                    {
                        SaveTextToFile(this.pl.ToString().ToLower());
                    }
                    else
                    {
                        // Later saves overwrite that file as UTF-8 (Encoding.UTF8 writes a
                        // byte-order mark). WriteLine adds a line break at the end.
                        using (System.IO.StreamWriter sw = new System.IO.StreamWriter(this.savePath, false, System.Text.Encoding.UTF8))
                        {
                            sw.WriteLine(this.CodeText);
                        }
                    }
                    break;
            }

        }

        #region 工具条
        //剪切
        private void tsbtnCut_Click(object sender, EventArgs e)
        {
            // Cutting can remove definitions, so a full rescan is flagged directly.
            Cut();
            // Picked up by CheckFunctionLoop once the caret is outside any function.
            m_hasModify4GetFunction = true;
        }

        //复制
        private void tsbtnCopy_Click(object sender, EventArgs e)
        {
            Copy();
        }

        //粘贴
        private void tsbtnPaste_Click(object sender, EventArgs e)
        {
            // Paste needs no flag here, because m_scintillaControl_BeforeTextInsert inspects the
            // pasted text.
            Paste();
        }

        //撤销
        private void tsbtnUndo_Click(object sender, EventArgs e)
        {
            Undo();
        }

        //重做
        private void tsbtnRedo_Click(object sender, EventArgs e)
        {
            Redo();
        }


        //查找
        private void tsbtnFind_Click(object sender, EventArgs e)
        {
            ShowFind();
        }

        //查找下一个
        private void tsbtnFineNext_Click(object sender, EventArgs e)
        {
            FindNext();
        }

        //替换
        private void tsbtnReplace_Click(object sender, EventArgs e)
        {
            ShowReplace();
        }

        //向前定位
        private void tsbLocPrev_Click(object sender, EventArgs e)
        {
            // Moves back through Scintilla's navigation history; SetButtonEnable keeps the button
            // state in step with it.
            ScintillaControl.DocumentNavigation.NavigateBackward();
        }

        //向后定位
        private void tsbLocNext_Click(object sender, EventArgs e)
        {
            ScintillaControl.DocumentNavigation.NavigateForward();
        }

        //全选
        private void tsbtnSelectAll_Click(object sender, EventArgs e)
        {
            SelectAll();
        }

        //定位到行
        private void tsbtnToLine_Click(object sender, EventArgs e)
        {
            Goto();
        }

        //取消选中状态
        private void tsbtnEscape_Click(object sender, EventArgs e)
        {
            SelectNone();
        }

        //缩出
        private void tsbtnOutDent_Click(object sender, EventArgs e)
        {
            OutDent();
        }


        //删除空行
        private void tsbtnDeleteEmptyLine_Click(object sender, EventArgs e)
        {
            // Removes empty lines through the shared editor helper.
            StrategyStudio.CustomControls.LuaEditorControl.DeleteEmptyLine(ScintillaControl);
        }

        //默认尺寸
        private void tsmiZoom_Click(object sender, EventArgs e)
        {
            // Zoom commands only change the display size, not the text.
            ScintillaControl.Commands.Execute(ScintillaNet.BindableCommand.ZoomDefault);
        }
        //缩小
        private void tsmiZoomOut_Click(object sender, EventArgs e)
        {
            ScintillaControl.Commands.Execute(ScintillaNet.BindableCommand.ZoomOut);
        }
        //放大
        private void tsmiZoomIn_Click(object sender, EventArgs e)
        {
            ScintillaControl.Commands.Execute(ScintillaNet.BindableCommand.ZoomIn);
        }

        //取消注释
        private void tsmiunComment_Click(object sender, EventArgs e)
        {
            // Uses the comment style set by the Lua lexer configuration.
            ScintillaControl.Commands.Execute(ScintillaNet.BindableCommand.LineUncomment);
            // Uncommenting can expose definitions again, so a full rescan is flagged.
            m_hasModify4GetFunction = true;
        }
        //注释
        private void tsmiComment_Click(object sender, EventArgs e)
        {
            // With no selection, the block starting at the caret line is selected first (the line
            // through its last fold child), so commenting a function header comments its whole
            // body. An expanded fold stays expanded.
            ScintillaNet.Scintilla scintilla = ScintillaControl;
            // With a selection, only the selected lines are commented.
            if (scintilla.Selection.Length == 0)
            {
                ScintillaNet.Line curline = scintilla.Lines.FromPosition(scintilla.CurrentPos);
                // A collapsed fold is expanded first.
                if (curline.IsFoldPoint && !curline.FoldExpanded)
                {
                    curline.ToggleFoldExpanded();
                }
                // For a line that is not a fold header, this gives the line itself, so only that
                // line is selected.
                ScintillaNet.Line endline = curline.GetLastFoldChild();

                // Spans from the first line's start to the last child's end.
                ScintillaNet.Range texta = new ScintillaNet.Range(curline.StartPosition, endline.EndPosition, scintilla);
                texta.Select();
            }
            // Comments every line of the selection.
            scintilla.Commands.Execute(ScintillaNet.BindableCommand.LineComment);
            // Commenting hides definitions from extraction, so a full rescan is flagged.
            m_hasModify4GetFunction = true;
        }

        //打印
        private void tsbtnprint_Click(object sender, EventArgs e)
        {
            // Opens Scintilla's print dialog; landscape page settings were set in
            // InitializeComponent.
            ScintillaControl.Commands.Execute(ScintillaNet.BindableCommand.PrintDialog);
        }

        //打印预览
        private void tsbtnprintView_Click(object sender, EventArgs e)
        {
            ScintillaControl.Commands.Execute(ScintillaNet.BindableCommand.PrintPreview);
        }

        //删除当前行
        private void tsbtnDeleteLine_Click(object sender, EventArgs e)
        {
            // Deletes the caret line. The KeyDown handler refuses Ctrl+L on a collapsed fold
            // header, but this button does not go through KeyDown.
            ScintillaControl.Commands.Execute(ScintillaNet.BindableCommand.LineDelete);
        }

        //缩进
        private void tsbtnIndent_Click(object sender, EventArgs e)
        {
            InDent();
        }

        //设置或删除书签
        private void tsbtnAddOrDeleteMark_Click(object sender, EventArgs e)
        {
            AddOrDeleteMark();
        }


        //上一个书签
        private void tsbtnPreMark_Click(object sender, EventArgs e)
        {
            FindPreMark();
        }


        //下一个书签
        private void tsbtnNextMark_Click(object sender, EventArgs e)
        {
            FindNextMark();
        }

        #endregion
        #region "Text Read and Write"
        //退出
        private void tsmiExit_Click(object sender, EventArgs e)
        {
            // Marks the dialog result No, then closes. FormClosing still runs saveChange and can
            // cancel the close.
            DialogResult = DialogResult.No;
            // Triggers LuaMainForm_FormClosing.
            this.Close();
        }
        //读入代码
        public void ReadFileToText(string type)
        {
            // For type "lua", the filter shows "lua Files(*.lua)" and "All Files(*.*)".
            ofd.Filter = type + " Files(*." + type + ")|*." + type + "|All Files(*.*)|*.*";
            ofd.FilterIndex = 1;
            // A missing file name is not rejected by the dialog; it is skipped below.
            ofd.CheckFileExists = false;
            // The dialog does not reject a missing file name; the File.Exists check below skips
            // it.
            ofd.RestoreDirectory = true;
            // The file is read only when OK was pressed and the file is present.
            if (ofd.ShowDialog() == DialogResult.OK && System.IO.File.Exists(ofd.FileName))
            {
                // Opened for reading as UTF-8. The CodeText setter replaces the text and clears
                // undo history.
                System.IO.FileStream fs = new System.IO.FileStream(ofd.FileName, System.IO.FileMode.Open);
                System.IO.StreamReader sr = new System.IO.StreamReader(fs, System.Text.Encoding.UTF8);
                // TextChanged fires and marks the form modified.
                this.CodeText = sr.ReadToEnd();
                sr.Dispose();
                fs.Dispose();
            }
        }


        /// <summary>
        /// Asks for a path and writes the editor text there as UTF-8. The path is stored in
        /// savePath, so later Js saves reuse it.
        /// </summary>
        public void SaveTextToFile(string type)
        {
            // Same filter format as ReadFileToText, for example "js Files(*.js)".
            sfd.Filter = type + " Files(*." + type + ")|*." + type + "|All Files(*.*)|*.*";
            sfd.FilterIndex = 1;
            // A save dialog may name a file that does not exist yet.
            sfd.CheckFileExists = false;
            sfd.RestoreDirectory = true;

            // Cancel writes nothing and keeps the earlier savePath.
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                // Remembered before writing, so a later tsbtnSave_Click in Js mode writes to this
                // path.
                this.savePath = sfd.FileName;
                // FileMode.Create truncates an existing file.
                System.IO.FileStream fs = new System.IO.FileStream(sfd.FileName, System.IO.FileMode.Create);
                System.IO.StreamWriter sw = new System.IO.StreamWriter(fs, System.Text.Encoding.UTF8);
                // Written without a trailing newline, unlike the repeat-save path.
                sw.Write(this.ScintillaControl.Text);
                sw.Dispose();
                fs.Dispose();
            }
        }


        //从外面读入代码
        private void tsmiInput_Click(object sender, EventArgs e)
        {
            // The language name lower-cased gives the extension: "lua" or "js".
            ReadFileToText(this.pl.ToString().ToLower());
        }

        //输出代码
        private void tsmiOutPut_Click(object sender, EventArgs e)
        {
            SaveTextToFile(this.pl.ToString().ToLower());
        }


        #endregion

        #region "Lua转化为EventObject"

        /// <summary>
        /// Returns the text of the first checked function, or an empty string. ItemCheck keeps at
        /// most one item checked.
        /// </summary>
        public string GetSelectedFunction()
        {
            string sResult = string.Empty;

            // Stops at the first checked item.
            for (int i = 0; i < this.LV_ControlType.Items.Count; i++)
            {
                if (this.LV_ControlType.Items[i].Checked)
                {
                    sResult = this.LV_ControlType.Items[i].Text;
                    break;
                }
            }

            return sResult;
        }

        /// <summary>
        /// Cancels closing when saveChange reports that the user chose Cancel.
        /// </summary>
        private void LuaMainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // saveChange may also save, or write the old text back, before closing continues.
            if (!saveChange())
            {
                e.Cancel = true;
                return;
            }
        }

        //保存脚本代码
        private bool saveChange()
        {
            // Unmodified text closes without asking.
            if (this.isModify == false)
                return true;
            // Yes saves, No discards, Cancel keeps the form open.
            DialogResult result = MessageBox.Show("修改信息未保存,是否要先保存?", "提示", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            // Saving clears the modified flag, then the method returns true below.
            if (result == DialogResult.Yes)
            {
                tsbtnSave_Click(null, null);
            }
            else if (result == DialogResult.No && this.pl == Design.ProgramLanguage.Lua)
            {
                // Only a Lua script has a workspace node to put back (a converted Js text has none, as in tsbtnSave_Click).
                System.Xml.XmlNode luanode = global::UserDesign.SMGui.Common.XmlHandler.GetInstance4XML().GetXmlNode(m_CurrentWorkSpacePart.ObjectXmlNode, isLuaScript ? "LuaScript" : "BgLuaScript");
                // Discarding in Lua mode puts the last saved text back into the node.
                luanode.InnerText = OrignalLuaText;
                return true;
            }
            else if (result == DialogResult.Cancel)
            {
                // Only Cancel returns false, which stops the close.
                return false;
            }


            // Yes, and No in Js mode, both allow closing.
            return true;
        }

        #endregion

        /// <summary>
        /// Converts the editor's Lua text to JavaScript with the ANTLR Lua lexer, parser and tree
        /// walker. The result is indented, written to output.js in the working directory, and
        /// opened in a new modal Js-mode editor. Errors outside the parse step are shown as full
        /// exception text.
        /// </summary>
        private void tsmiLuaToJS_Click(object sender, EventArgs e)
        {
            // Closes the reader and stream left from the previous conversion before replacing
            // them.
            if (mySr != null)
            {
                mySr.Close();
            }
            if (myms != null)
            {
                myms.Close();
            }
            try
            {
                // The text is encoded as UTF-8 bytes so the lexer can read it from a stream.
                byte[] buffer = System.Text.Encoding.UTF8.GetBytes(ScintillaControl.Text);
                // The stream and reader are kept in fields and closed on the next run.
                myms = new System.IO.MemoryStream(buffer);
                mySr = new System.IO.StreamReader(myms);

                // Lexer reading characters from the reader.
                BellaTo.AntlrParser.LuaLexer lexer = new BellaTo.AntlrParser.LuaLexer(mySr);

                // The parser reads tokens through TokenStreamBasicFilter wrapped around the lexer.
                antlr.TokenStreamBasicFilter bfilter = new antlr.TokenStreamBasicFilter(lexer);
                // parser
                BellaTo.AntlrParser.LuaParser parser = new BellaTo.AntlrParser.LuaParser(bfilter);

                // Parse errors are swallowed, so whatever tree was built so far is still exported.
                try
                {
                    // Entry rule of the grammar.
                    parser.gstart();
                }
                catch
                {
                }

                // get AST
                antlr.collections.AST ast = parser.getAST();

                // TreeParser
                BellaTo.AntlrParser.LuaTreeParser parserT = new BellaTo.AntlrParser.LuaTreeParser();

                // walk tree

                parserT.export(ast);

                // Any older output.js is deleted, so the append-mode writer below starts an empty
                // file.
                if (System.IO.File.Exists("output.js"))
                {
                    System.IO.File.Delete("output.js");
                }
                // Tabs are added according to brace depth; see InsertTab.
                string temp = InsertTab(parserT.builder.ToString());

                // Relative path, so the file lands in the current working directory.
                System.IO.StreamWriter SW = new System.IO.StreamWriter("output.js", true);
                SW.WriteLine(temp);
                SW.Close();
                SW.Dispose();
                // A second instance in Js mode displays the converted text.
                LuaMainForm luajs = new LuaMainForm(Design.ProgramLanguage.Js);

                // Loaded through CodeText, so it has no undo history.
                luajs.CodeText = temp;
                // Modal, so this editor waits until the Js window closes.
                luajs.ShowDialog();
            }
            catch (Exception es)
            {
                // Full exception text, including the stack trace, is shown.
                System.Windows.Forms.MessageBox.Show(es.ToString());
            }
        }

        /// <summary>
        /// Indents generated code by brace depth. After each CRLF it inserts as many tabs as the
        /// number of "{" minus "}" in the text so far, one fewer when the next line starts with
        /// "}". Any error shows a message box and yields an empty string.
        /// </summary>
        string InsertTab(string str)
        {
            int pos = 0;
            try
            {
                // The loop ends when no CRLF remains or a CRLF ends the text.
                while (pos != -1)
                {
                    // Searches from the start of the current line, which lies past tabs inserted
                    // earlier.
                    int next = str.IndexOf("\r\n", pos);
                    if (next == -1) break;
                    // pos is the first character of the next line.
                    pos = next + 2;
                    // A CRLF at the very end gets no indentation.
                    if (pos >= str.Length) break;
                    string temp = str.Substring(0, pos);
                    // Braces are counted across all text so far, including braces inside strings.
                    int tablenum = System.Text.RegularExpressions.Regex.Matches(temp, @"{").Count;
                    int closetable = System.Text.RegularExpressions.Regex.Matches(temp, @"}").Count;
                    string workbook = string.Empty;
                    // Example "a {\r\nb\r\n}\r\nc": after the first break the depth is 1, giving
                    // "\tb". Before "}" the depth is 1 minus 1, giving none. Before "c" it is 1 -
                    // 1 = 0.
                    if (str[pos].ToString() == "}")
                    {
                        // A closing line sits one level out.
                        for (int i = 0; i < tablenum - closetable - 1; i++)
                        {
                            workbook += "\t";
                        }
                    }
                    else
                    {
                        // Other lines sit at the full depth.
                        for (int i = 0; i < tablenum - closetable; i++)
                        {
                            workbook += "\t";
                        }
                    }
                    // Inserting at pos shifts the rest of the text, so the next search starts at
                    // this line's tabs.
                    str = str.Insert(pos, workbook);
                }
                return str;
            }
            catch (Exception ex)
            {
                // Indentation failures show the exception and return an empty string, so the
                // caller writes empty output.
                System.Windows.Forms.MessageBox.Show(ex.ToString());
                return string.Empty;
            }
        }

        private void LuaMainForm_Load(object sender, EventArgs e)
        {

        }
        #region
        /// <summary>
        /// Lists form IDs across all workspaces: for each workspace its ID and "sub:" plus the ID,
        /// then the form IDs found by walking its object tree. The walk also fills the splitter and
        /// control-name dictionaries as a side effect.
        /// </summary>
        private List<string> GetFirstProperty()
        {
            List<string> formIDList = new List<string>();
            // A null workspace dictionary yields an empty list.
            if (global::UserDesign.SMGui.Common.XmlHandler.GetInstance4XML().WorkSpacePartDic != null)
            {
                foreach (global::UserDesign.SMGui.Common.WorkSpacePart workSpacePart in global::UserDesign.SMGui.Common.XmlHandler.GetInstance4XML().WorkSpacePartDic.Values)
                {
                    // Workspace IDs appear in both plain and "sub:" form, matching the keys used
                    // in m_sub_splitterWndIDDic.
                    formIDList.Add(workSpacePart.WorkSpaceID);
                    formIDList.Add("sub:" + workSpacePart.WorkSpaceID);
                    // Adds nested form IDs and fills the dictionaries.
                    GetFormIDByTraversal(workSpacePart.ObjectTreeNode, formIDList);
                }
            }
            return formIDList;
        }

        /// <summary>
        /// Recursive walk of an object tree. A node's own ID is taken from its WorkSpacePart or
        /// FormInfo. Sub children record their splitter IDs under that ID, and Lay children
        /// contribute table, form, graph and control-event names to m_controlNameDic. Nested
        /// FormInfo children add their form IDs.
        /// </summary>
        private void GetFormIDByTraversal(global::UserDesign.SMGui.Common.CustomTreeNode parentTreeNode, List<string> formIDList)
        {
            // Null nodes are skipped.
            if (parentTreeNode != null)
            {
                string formID = string.Empty;
                // formID stays empty unless the node holds a WorkSpacePart or a FormInfo.
                if (parentTreeNode.XmlObject != null)
                {
                    if (parentTreeNode.XmlObject.GetType() == typeof(global::UserDesign.SMGui.Common.WorkSpacePart))
                    {
                        global::UserDesign.SMGui.Common.WorkSpacePart workSpacePart = (global::UserDesign.SMGui.Common.WorkSpacePart)parentTreeNode.XmlObject;
                        formID = workSpacePart.WorkSpaceID;
                    }
                    else if (parentTreeNode.XmlObject.GetType() == typeof(global::UserDesign.SMGui.Common.FormInfo))
                    {
                        global::UserDesign.SMGui.Common.FormInfo formInfo = (global::UserDesign.SMGui.Common.FormInfo)parentTreeNode.XmlObject;
                        formID = formInfo.FormID;
                    }
                }
                // Splitter and graph values are only filled when this node is a Sub.
                string splitterWndID = string.Empty;
                string graphControlName = string.Empty;
                if (parentTreeNode.XmlObject != null)
                {
                    // For a Sub node, the key is the parent's ID plus "." plus SplitterWndID.
                    if (parentTreeNode.XmlObject.GetType() == typeof(global::UserDesign.SMGui.Common.Sub))
                    {
                        global::UserDesign.SMGui.Common.Sub sub = (global::UserDesign.SMGui.Common.Sub)parentTreeNode.XmlObject;
                        // Only a CustomTreeNode parent carries an ID.
                        if (parentTreeNode.Parent != null && parentTreeNode.Parent is global::UserDesign.SMGui.Common.CustomTreeNode)
                        {
                            global::UserDesign.SMGui.Common.CustomTreeNode parentNode = (global::UserDesign.SMGui.Common.CustomTreeNode)parentTreeNode.Parent;
                            if (parentNode != null)
                            {
                                if (parentNode.XmlObject.GetType() == typeof(global::UserDesign.SMGui.Common.WorkSpacePart))
                                {
                                    global::UserDesign.SMGui.Common.WorkSpacePart workSpacePart = (global::UserDesign.SMGui.Common.WorkSpacePart)parentNode.XmlObject;
                                    splitterWndID = workSpacePart.WorkSpaceID;
                                }
                                else if (parentNode.XmlObject.GetType() == typeof(global::UserDesign.SMGui.Common.FormInfo))
                                {
                                    global::UserDesign.SMGui.Common.FormInfo formInfo = (global::UserDesign.SMGui.Common.FormInfo)parentNode.XmlObject;
                                    splitterWndID = formInfo.FormID;
                                }
                            }
                        }
                        // Example: parent workspace "ws1" and SplitterWndID "s2" give "ws1.s2".
                        // Without a recognised parent the key is ".s2".
                        splitterWndID = splitterWndID + "." + sub.SplitterWndID;
                        // The Sub's ID names the graph found under it.
                        graphControlName = sub.SubID;
                    }
                }
                // Only CustomTreeNode children are examined and recursed into.
                foreach (System.Windows.Forms.TreeNode treeNode in parentTreeNode.Nodes)
                {
                    if (treeNode is global::UserDesign.SMGui.Common.CustomTreeNode)
                    {
                        global::UserDesign.SMGui.Common.CustomTreeNode customTreeNode = (global::UserDesign.SMGui.Common.CustomTreeNode)treeNode;
                        if (customTreeNode.XmlObject != null)
                        {
                            // Sub children add their splitter ID under this node's ID, in both the
                            // plain and "sub:" dictionaries.
                            if (customTreeNode.XmlObject.GetType() == typeof(global::UserDesign.SMGui.Common.Sub))
                            {
                                global::UserDesign.SMGui.Common.Sub sub = (global::UserDesign.SMGui.Common.Sub)customTreeNode.XmlObject;
                                // Lists accept repeats; ClearAutoComplete empties these
                                // dictionaries.
                                if (!this.m_splitterWndIDDic.ContainsKey(formID))
                                {
                                    List<string> splitterWndIDList = new List<string>();
                                    this.m_splitterWndIDDic[formID] = splitterWndIDList;
                                }
                                this.m_splitterWndIDDic[formID].Add(sub.SplitterWndID);

                                // Same value stored under "sub:" plus the form ID.
                                if (!this.m_sub_splitterWndIDDic.ContainsKey("sub:" + formID))
                                {
                                    List<string> splitterWndIDList = new List<string>();
                                    this.m_sub_splitterWndIDDic["sub:" + formID] = splitterWndIDList;
                                }
                                this.m_sub_splitterWndIDDic["sub:" + formID].Add(sub.SplitterWndID);
                            }
                            else if (customTreeNode.XmlObject.GetType() == typeof(global::UserDesign.SMGui.Common.Lay))
                            {
                                // A Lay child's own children are examined one level down for named
                                // controls.
                                foreach (System.Windows.Forms.TreeNode childTreeNode in customTreeNode.Nodes)
                                {
                                    if (childTreeNode is global::UserDesign.SMGui.Common.CustomTreeNode)
                                    {
                                        global::UserDesign.SMGui.Common.CustomTreeNode childCustomTreeNode = (global::UserDesign.SMGui.Common.CustomTreeNode)childTreeNode;
                                        // Named tables go under the "table" category of this Sub's
                                        // splitter key.
                                        if (childCustomTreeNode.XmlObject != null && childCustomTreeNode.XmlObject.GetType() == typeof(global::UserDesign.SMGui.Common.Table))
                                        {
                                            global::UserDesign.SMGui.Common.Table table = (global::UserDesign.SMGui.Common.Table)childCustomTreeNode.XmlObject;
                                            // Tables without a name are skipped.
                                            if (table.Name != null && table.Name.Length > 0)
                                            {
                                                if (!this.m_controlNameDic.ContainsKey(splitterWndID))
                                                {
                                                    Dictionary<string, List<string>> typeDic = new Dictionary<string, List<string>>();
                                                    this.m_controlNameDic[splitterWndID] = typeDic;
                                                }
                                                if (!this.m_controlNameDic[splitterWndID].ContainsKey("table"))
                                                {
                                                    List<string> nameList = new List<string>();
                                                    this.m_controlNameDic[splitterWndID]["table"] = nameList;
                                                }
                                                this.m_controlNameDic[splitterWndID]["table"].Add(table.Name);
                                            }
                                        }
                                        // Nested forms go under the "form" category.
                                        if (childCustomTreeNode.XmlObject != null && childCustomTreeNode.XmlObject.GetType() == typeof(global::UserDesign.SMGui.Common.FormInfo))
                                        {
                                            global::UserDesign.SMGui.Common.FormInfo formInfo = (global::UserDesign.SMGui.Common.FormInfo)childCustomTreeNode.XmlObject;
                                            if (formInfo.FormID != null && formInfo.FormID.Length > 0)
                                            {
                                                if (!this.m_controlNameDic.ContainsKey(splitterWndID))
                                                {
                                                    Dictionary<string, List<string>> typeDic = new Dictionary<string, List<string>>();
                                                    this.m_controlNameDic[splitterWndID] = typeDic;
                                                }
                                                if (!this.m_controlNameDic[splitterWndID].ContainsKey("form"))
                                                {
                                                    List<string> nameList = new List<string>();
                                                    this.m_controlNameDic[splitterWndID]["form"] = nameList;
                                                }
                                                this.m_controlNameDic[splitterWndID]["form"].Add(formInfo.FormID);
                                            }
                                        }
                                        // A node with no object and text "Graph" stands for the
                                        // Sub's graph; the Sub ID is recorded under "graph".
                                        if (childCustomTreeNode.XmlObject == null && childCustomTreeNode.Text == "Graph")
                                        {
                                            if (graphControlName != null && graphControlName.Length > 0)
                                            {
                                                if (!this.m_controlNameDic.ContainsKey(splitterWndID))
                                                {
                                                    Dictionary<string, List<string>> typeDic = new Dictionary<string, List<string>>();
                                                    this.m_controlNameDic[splitterWndID] = typeDic;
                                                }
                                                if (!this.m_controlNameDic[splitterWndID].ContainsKey("graph"))
                                                {
                                                    List<string> nameList = new List<string>();
                                                    this.m_controlNameDic[splitterWndID]["graph"] = nameList;
                                                }
                                                this.m_controlNameDic[splitterWndID]["graph"].Add(graphControlName);
                                            }
                                        }
                                        // Control-event nodes carry the name inside their text.
                                        if (childCustomTreeNode.XmlObject == null && childCustomTreeNode.Text.StartsWith("ControlEventObject(ControlEvent."))
                                        {
                                            // The prefix "ControlEventObject(ControlEvent." is 32
                                            // characters long, so skipping 32 and dropping the
                                            // final ")" turns
                                            // "ControlEventObject(ControlEvent.btnOk)" into
                                            // "btnOk".
                                            string name = childCustomTreeNode.Text.Substring(32, childCustomTreeNode.Text.Length - 32 - 1);
                                            if (name != null && name.Length > 0)
                                            {
                                                if (!this.m_controlNameDic.ContainsKey(splitterWndID))
                                                {
                                                    Dictionary<string, List<string>> typeDic = new Dictionary<string, List<string>>();
                                                    this.m_controlNameDic[splitterWndID] = typeDic;
                                                }
                                                if (!this.m_controlNameDic[splitterWndID].ContainsKey("controlevent"))
                                                {
                                                    List<string> nameList = new List<string>();
                                                    this.m_controlNameDic[splitterWndID]["controlevent"] = nameList;
                                                }
                                                this.m_controlNameDic[splitterWndID]["controlevent"].Add(name);
                                            }
                                        }
                                    }
                                }
                            }
                            else if (customTreeNode.XmlObject.GetType() == typeof(global::UserDesign.SMGui.Common.FormInfo))
                            {
                                // Nested forms contribute their IDs, plain and with "sub:".
                                global::UserDesign.SMGui.Common.FormInfo formInfo = (global::UserDesign.SMGui.Common.FormInfo)customTreeNode.XmlObject;
                                formIDList.Add(formInfo.FormID);
                                formIDList.Add("sub:" + formInfo.FormID);
                            }
                        }
                        // Recurses into every CustomTreeNode child, whatever its object type.
                        GetFormIDByTraversal(customTreeNode, formIDList);
                    }
                }
            }
        }

        /// <summary>
        /// Appends the in-event dialog names of the current workspace to m_inEventDialogNameList.
        /// Repeated calls append again.
        /// </summary>
        private void GetInEventDialogNameList()
        {
            // Nothing happens when the list is null or has no entry for this workspace.
            if (global::UserDesign.SMGui.Common.XmlHandler.GetInstance4XML().InEventList != null && global::UserDesign.SMGui.Common.XmlHandler.GetInstance4XML().InEventList.ContainsKey(this.CurrentWorkSpacePart.WorkSpaceID))
            {
                foreach (string name in global::UserDesign.SMGui.Common.XmlHandler.GetInstance4XML().InEventList[this.CurrentWorkSpacePart.WorkSpaceID].Keys)
                {
                    this.m_inEventDialogNameList.Add(name);
                }
            }
        }

        /// <summary>
        /// Returns the control names of the named control event in the current workspace, or an
        /// empty list when it is not found.
        /// </summary>
        private List<string> getControlEventControlName(string controlEventName)
        {
            List<string> controlNameList = new List<string>();
            // Both the dictionary and the workspace entry must exist.
            if (global::UserDesign.SMGui.Common.XmlHandler.GetInstance4XML().ControlEventList != null && global::UserDesign.SMGui.Common.XmlHandler.GetInstance4XML().ControlEventList.ContainsKey(this.CurrentWorkSpacePart.WorkSpaceID))
            {
                Dictionary<string, global::UserDesign.SMGui.Common.CustomEvent> controlEventDic = global::UserDesign.SMGui.Common.XmlHandler.GetInstance4XML().ControlEventList[this.CurrentWorkSpacePart.WorkSpaceID];
                if (controlEventDic != null && controlEventDic.ContainsKey(controlEventName))
                {
                    global::UserDesign.SMGui.Common.CustomEvent customEvent = controlEventDic[controlEventName];
                    controlNameList.AddRange(this.getControlName(customEvent));
                }
            }
            return controlNameList;
        }

        /// <summary>
        /// Like getControlEventControlName, for in-event dialogs, and also adds the names of the
        /// dialog's OK and Cancel buttons when they are set.
        /// </summary>
        private List<string> GetInEventDialogControlName(string inEventDialogName)
        {
            List<string> controlNameList = new List<string>();
            if (global::UserDesign.SMGui.Common.XmlHandler.GetInstance4XML().InEventList != null && global::UserDesign.SMGui.Common.XmlHandler.GetInstance4XML().InEventList.ContainsKey(this.CurrentWorkSpacePart.WorkSpaceID))
            {
                Dictionary<string, global::UserDesign.SMGui.Common.CustomEvent> inEventDic = global::UserDesign.SMGui.Common.XmlHandler.GetInstance4XML().InEventList[this.CurrentWorkSpacePart.WorkSpaceID];
                if (inEventDic != null && inEventDic.ContainsKey(inEventDialogName))
                {
                    global::UserDesign.SMGui.Common.CustomEvent customEvent = inEventDic[inEventDialogName];
                    controlNameList.AddRange(this.getControlName(customEvent));
                    // Buttons without a name are skipped.
                    if (customEvent.OkButton != null && customEvent.OkButton.Name != null && customEvent.OkButton.Name.Length > 0)
                    {
                        controlNameList.Add(customEvent.OkButton.Name);
                    }
                    if (customEvent.CancelButton != null && customEvent.CancelButton.Name != null && customEvent.CancelButton.Name.Length > 0)
                    {
                        controlNameList.Add(customEvent.CancelButton.Name);
                    }
                }
            }
            return controlNameList;
        }

        /// <summary>
        /// Collects control names from an event. Buttons use ButtonID, else Name. Labels use Name.
        /// Combo-box conditions use ControlName, else Name, and other conditions add Name plus
        /// their label's name.
        /// </summary>
        private List<string> getControlName(global::UserDesign.SMGui.Common.CustomEvent customEvent)
        {
            List<string> controlNameList = new List<string>();
            // Null or empty lists are skipped.
            if (customEvent.ButtonList != null && customEvent.ButtonList.Count > 0)
            {
                foreach (global::UserDesign.SMGui.Common.ControlEventButton button in customEvent.ButtonList)
                {
                    // ButtonID takes precedence over Name; a button with neither is skipped.
                    if (button.ButtonID != null && button.ButtonID.Length > 0)
                    {
                        controlNameList.Add(button.ButtonID);
                    }
                    else if (button.Name != null && button.Name.Length > 0)
                    {
                        controlNameList.Add(button.Name);
                    }
                }
            }
            // Labels add their names.
            if (customEvent.LabelList != null && customEvent.LabelList.Count > 0)
            {
                foreach (global::UserDesign.SMGui.Common.EventCondition label in customEvent.LabelList)
                {
                    if (label.Name != null && label.Name.Length > 0)
                    {
                        controlNameList.Add(label.Name);
                    }
                }
            }
            // Conditions differ by display type.
            if (customEvent.Condition != null && customEvent.Condition.Count > 0)
            {
                foreach (global::UserDesign.SMGui.Common.EventCondition condition in customEvent.Condition)
                {
                    // Combo conditions prefer ControlName and fall back to Name.
                    if (condition.DisplayType == (int)global::UserDesign.SMGui.Common.DisplayType.ComboBox || condition.DisplayType == (int)global::UserDesign.SMGui.Common.DisplayType.DomainCombox)
                    {
                        if (condition.ControlName != null && condition.ControlName.Length > 0)
                        {
                            controlNameList.Add(condition.ControlName);
                        }
                        else if (condition.Name != null && condition.Name.Length > 0)
                        {
                            controlNameList.Add(condition.Name);
                        }
                    }
                    else
                    {
                        // Other conditions add both their own name and their label's name, when
                        // present.
                        if (condition.Name != null && condition.Name.Length > 0)
                        {
                            controlNameList.Add(condition.Name);
                        }
                        // The label is optional.
                        if (condition.Label != null && condition.Label.Name != null && condition.Label.Name.Length > 0)
                        {
                            controlNameList.Add(condition.Label.Name);
                        }
                    }
                }
            }
            return controlNameList;
        }
        #endregion
        /// <summary>
        /// Disposes a live scope picker and empties the completion lists and control-name
        /// dictionaries. Dispose calls it.
        /// </summary>
        private void ClearAutoComplete()
        {
            // Disposing a picker that is already disposed is avoided.
            if (this.TargetScopeForm != null && !this.TargetScopeForm.IsDisposed)
            {
                this.TargetScopeForm.Dispose();
            }
            // The null checks allow this to run safely during disposal.
            if (m_sub_splitterWndIDDic != null) this.m_sub_splitterWndIDDic.Clear();
            if (m_splitterWndIDDic != null) m_splitterWndIDDic.Clear();
            if (this.autoCompleteListFromXml != null) this.autoCompleteListFromXml.Clear();
            if (this.m_controlNameDic != null) this.m_controlNameDic.Clear();
            if (this.m_inEventDialogNameList != null) this.m_inEventDialogNameList.Clear();
        }
        /// <summary>
        /// Sets each context-menu item's enabled state from the editor right before the menu opens.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            // Undo and Redo follow the undo stack, while Cut, Copy and Delete need a selection.
            this.undoToolStripMenuItem.Enabled = this.ScintillaControl.UndoRedo.CanUndo;
            this.redoToolStripMenuItem.Enabled = this.ScintillaControl.UndoRedo.CanRedo;
            this.cutToolStripMenuItem.Enabled = this.ScintillaControl.Selection.Length != 0;
            this.copyToolStripMenuItem.Enabled = this.ScintillaControl.Selection.Length != 0;
            this.deleteToolStripMenuItem.Enabled = this.ScintillaControl.Selection.Length != 0;
            this.pasteToolStripMenuItem.Enabled = this.ScintillaControl.Clipboard.CanPaste;
        }

        /// <summary>
        /// Opens a fresh modal property builder. Its result is inserted at the caret by
        /// propertyBuilderForm_GenerateScopeEvent.
        /// </summary>
        private void GenControlPropertyStringToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A new instance each time, so no state carries over from earlier uses.
            PropertyBuilderForm updateDlg = new PropertyBuilderForm();
            // Subscribed before showing, so the event raised while the dialog is open is handled.
            updateDlg.GenerateScopeEvent += new EventHandler(propertyBuilderForm_GenerateScopeEvent);
            updateDlg.ShowDialog();
        }

        /// <summary>
        /// Inserts part of the builder's ScopeText at the caret: the first 18 characters and the
        /// last character are dropped.
        /// </summary>
        private void propertyBuilderForm_GenerateScopeEvent(object sender, EventArgs e)
        {
            PropertyBuilderForm tForm = (PropertyBuilderForm)sender;
            if (tForm.ScopeText != null && tForm.ScopeText.Length > 0)
            {
                // For a text of length 25, Substring(18, 6) keeps characters 18 to 23.
                ScintillaControl.InsertText(ScintillaControl.CurrentPos, tForm.ScopeText.Substring(18, tForm.ScopeText.Length - 19));

            }
        }
        /// <summary>
        /// Modified flag behind SetModify, which also drives the title "*" and the save commands.
        /// </summary>
        bool isModify = false;
        /// <summary>
        /// Keeps the title's "*" and the Save commands in step with the modified flag.
        /// </summary>
        public void SetModify(bool modify)
        {
            // Repeated calls with the same value do nothing, so "*" is appended once.
            if (modify == this.isModify) return;
            this.isModify = modify;
            // Modified: append "*" and enable Save.
            if (modify)
            {
                this.Text += "*";
                this.tsmiSubmit.Enabled = true;
                this.tsbtnSave.Enabled = true;
            }
            else
            {
                // Saved: remove the last title character, the "*" appended earlier, and disable
                // Save.
                this.Text = this.Text.Remove(this.Text.Length - 1);
                this.tsmiSubmit.Enabled = false;
                this.tsbtnSave.Enabled = false;
            }
        }
        /// <summary>
        /// False until the first TextChanged, which IsInitialize treats as the initial load.
        /// </summary>
        bool isInitText = false;
        private void tsbtnconfigEditor_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Records the caret line after a key is processed, so movement keys update CurPosFuncName.
        /// </summary>
        private void ScintillaControl_KeyUp(object sender, KeyEventArgs e)
        {
            // Goes through the Newline setter.
            Newline = ScintillaControl.NativeInterface.LineFromPosition(ScintillaControl.NativeInterface.GetCurrentPos());
        }

        #region "函数列表定位"

        private delegate void GetFunctionDelegate();

        /// <summary>
        /// Moves the caret to the start line of the selected function and selects that line.
        /// </summary>
        private void LV_ControlType_SelectedIndexChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < LV_ControlType.Items.Count; i++)
            {
                if (LV_ControlType.Items[i].Selected)
                {
                    string luaFunctionName = LV_ControlType.Items[i].Text;
                    foreach (LuaTreePanel.FunctionModel FuncModel in luaTreePanel1.FunctionList)
                    {
                        // Entries with LineNumber -1 are skipped.
                        if (FuncModel.Function == luaFunctionName && FuncModel.LineNumber != -1)
                        {
                            // Line numbers are Scintilla's zero-based lines.
                            this.ScintillaControl.NativeInterface.GotoLine(FuncModel.LineNumber);
                            ScintillaControl.Lines[FuncModel.LineNumber].Select();

                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Used to post the item selection from ItemCheck.
        /// </summary>
        private delegate void selectLV_ControlTypeDelegate(int eIndex);
        /// <summary>
        /// Keeps at most one function checked. Checking a function other than OriganlFunctionName
        /// first needs confirmation, and the confirmed name becomes the new function. The checked
        /// item is then selected asynchronously.
        /// </summary>
        private void LV_ControlType_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Unchecking, including the unchecks done below, needs no handling.
            if (e.NewValue != CheckState.Checked) return;
            // Re-checking the current function needs no confirmation.
            if (LV_ControlType.Items[e.Index].Text != OriganlFunctionName)
            {
                string changeMessage = string.Format("你确定要修改ExecuteLua的函数名为【{0}】吗?\n原来的ExecuteLua为【{1}】", LV_ControlType.Items[e.Index].Text, OriganlFunctionName);
                string addMessage = string.Format("你确定要增加ExecuteLua的函数【{0}】吗?", LV_ControlType.Items[e.Index].Text);
                // The add message is used when no function was set before, the change message
                // otherwise.
                string message = string.IsNullOrEmpty(OriganlFunctionName) ? addMessage : changeMessage;
                // The default button is the second one (Cancel), so pressing Enter declines.
                if (MessageBox.Show(message, "提醒", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.OK)
                {
                    // Enables Save and sets the modified field directly; the title gets no "*"
                    // here.
                    OriganlFunctionName = LV_ControlType.Items[e.Index].Text;
                    tsbtnSave.Enabled = true;
                    isModify = true;
                }
                else
                {
                    // Declined: the check is reverted.
                    e.NewValue = CheckState.Unchecked;
                    return;
                }
            }
            // Reached for confirmed checks and for checks of the current function.
            if (e.NewValue == CheckState.Checked)
            {
                // Unchecking the others raises ItemCheck with Unchecked, which returns at the
                // first line.
                foreach (ListViewItem checkedItem in LV_ControlType.CheckedItems)
                {
                    if (e.Index != checkedItem.Index)
                    {
                        // Only the item being checked stays checked.
                        checkedItem.Checked = false;
                    }
                }
                // The selection is posted, so it happens after this check event finishes.
                selectLV_ControlTypeDelegate selectDelegate = new selectLV_ControlTypeDelegate(LV_ControlTypeSelect);
                // e.Index is passed through BeginInvoke to LV_ControlTypeSelect.
                this.BeginInvoke(selectDelegate, new object[] { e.Index });
            }
        }

        /// <summary>
        /// Selects the item, which also triggers the jump in LV_ControlType_SelectedIndexChanged.
        /// </summary>
        private void LV_ControlTypeSelect(int eIndex)
        {
            // No selection is made before the list has a window handle.
            if (LV_ControlType.IsHandleCreated)
            {
                LV_ControlType.Items[eIndex].Selected = true;
            }
        }

        /// <summary>
        /// Column width follows panel1, for example a 149 px panel gives a 145 px column.
        /// </summary>
        private void panel1_SizeChanged(object sender, EventArgs e)
        {
            FuncListView.Width = panel1.Width - 4;
        }

        /// <summary>
        /// Used to marshal GotoFuncitonStart to the UI thread.
        /// </summary>
        private delegate void GotoFuncitonStartDelegate(string funcname);
        /// <summary>
        /// Callable from any thread: the jump is posted to the UI thread. It is skipped before the
        /// handle exists and while the form is disposing.
        /// </summary>
        public void GotoFuncitonStart(string funcname)
        {
            // BeginInvoke needs a window handle.
            if (!this.IsHandleCreated) return;
            if ((this.Disposing || this.IsDisposed)) return;
            GotoFuncitonStartDelegate gotoFuncitonStartDelegate = new GotoFuncitonStartDelegate(GotoFuncitonStartInThread);
            // Posted, so the caller does not wait.
            this.BeginInvoke(gotoFuncitonStartDelegate, new object[] { funcname });
        }
        /// <summary>
        /// Moves the caret to the start line of the named function in cat and selects that line.
        /// Empty names or no extraction do nothing.
        /// </summary>
        private void GotoFuncitonStartInThread(string funcname)
        {
            if (string.IsNullOrEmpty(funcname)) return;
            if (this.cat == null) return;
            for (int i = 0; i < this.cat.OwnedFunctions.Count; i++)
            {
                if (funcname == this.cat.OwnedFunctions[i].FuncName)
                {
                    // Start lines are zero-based Scintilla lines.
                    this.ScintillaControl.NativeInterface.GotoLine(this.cat.OwnedFunctions[i].FuncStartLine);
                    this.ScintillaControl.Lines[this.cat.OwnedFunctions[i].FuncStartLine].Select();
                    break;
                }
            }
        }

        /// <summary>
        /// Used to marshal GotoTreePanel to the UI thread.
        /// </summary>
        private delegate void GotoTreePanelDelegate(string executeLuaName);
        /// <summary>
        /// Thread-safe entry that checks the named function in the list on the UI thread.
        /// </summary>
        public void GotoTreePanel(string executeLuaName)
        {
            if (!this.IsHandleCreated) return;
            if ((this.Disposing || this.IsDisposed)) return;
            GotoTreePanelDelegate gotoTreePanelDelegate = new GotoTreePanelDelegate(this.GotoTreePanelInThread);
            this.BeginInvoke(gotoTreePanelDelegate, new object[] { executeLuaName });
        }

        /// <summary>
        /// Checks and scrolls to the list item whose text equals the name before any "(". When the
        /// name is OriganlFunctionName, ItemCheck asks nothing.
        /// </summary>
        private void GotoTreePanelInThread(string executeLuaName)
        {
            if (String.IsNullOrEmpty(executeLuaName)) return;
            // For example "OnClick(a)" becomes "OnClick".
            if (executeLuaName.Contains("("))
                executeLuaName = executeLuaName.Split(new char[] { '(' })[0];
            for (int i = 0; i < LV_ControlType.Items.Count; i++)
            {
                if (LV_ControlType.Items[i].Text == executeLuaName)
                {
                    // Raises LV_ControlType_ItemCheck, which unchecks the others and selects this
                    // item.
                    LV_ControlType.Items[i].Checked = true;
                    LV_ControlType.EnsureVisible(i);
                    break;
                }
            }
        }

        /// <summary>
        /// Runs every 20 ms on a background thread and handles edits made inside a function. While
        /// tracking, it posts the caret-line check. When a rescan is flagged, it posts a check of
        /// the list's visibility. Once the list is closed it clears the flag and runs
        /// GetFunctionInFunc on this thread.
        /// </summary>
        private void CheckIsInFuncLoop()
        {
            while (true)
            {
                // Ends the thread once the form is going away.
                if ((this.IsDisposed || this.Disposing || this.ScintillaControl == null))
                {
                    return;
                }
                // UI work is posted only when a handle exists and there is text.
                if (this.IsHandleCreated && !string.IsNullOrEmpty(this.ScintillaControl.Text))
                {
                    // Tracking is active while Oldlineinfunc is 0 or more.
                    if (Oldlineinfunc >= 0)
                    {
                        try
                        {
                            // BeginInvoke can throw if the handle is destroyed between the check
                            // and the call; such failures are ignored.
                            this.BeginInvoke(new AutoChkIsComputeChangeInFunctionDelegate(AutoChkIsComputeChangeInFunction));
                        }
                        catch
                        {

                        }
                    }

                    // Refreshes DelayGetFunctionInFunc from the list's visibility on each tick
                    // while a rescan is pending.
                    if (m_hasChangeLine4GetFunction)
                    {
                        try
                        {
                            this.BeginInvoke(new ChkAutoComplementListIsShowDelegate(ChkAutoComplementListIsShow));
                        }
                        catch
                        {

                        }
                    }
                }

                // An open list delays the rescan. The flag stays set, so on a later tick, after
                // the list closes, the posted check clears the delay and the rescan runs.
                if (m_hasChangeLine4GetFunction && !DelayGetFunctionInFunc)
                {
                    // Clears the flag before rescanning, so edits made during the scan flag a new
                    // rescan.
                    m_hasChangeLine4GetFunction = !m_hasChangeLine4GetFunction;
                    DelayGetFunctionInFunc = false;
                    if (this.IsHandleCreated && !string.IsNullOrEmpty(this.ScintillaControl.Text))
                    {
                        // Runs on this background thread under the shared Lua lock.
                        GetFunctionInFunc();
                    }
                }
                // 20 ms polling interval.
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Used to post ChkAutoComplementListIsShow to the UI thread.
        /// </summary>
        private delegate void ChkAutoComplementListIsShowDelegate();
        /// <summary>
        /// Runs on the UI thread and copies the list's visibility into the delay flag.
        /// </summary>
        public void ChkAutoComplementListIsShow()
        {
            DelayGetFunctionInFunc = autoComplementList.Visible;
        }

        private delegate void AutoCompAddNewAddDyncFuncKeyWordsDelegate();
        /// <summary>
        /// Refreshes the list's entries from DyncKeyWords on the UI thread. Errors are ignored.
        /// </summary>
        public void AutoCompAddNewAddDyncFuncKeyWords()
        {
            try { autoComplementList.AddDyncFuncKeyWords(); }
            catch { }
        }

        private delegate void AutoChkIsComputeChangeInFunctionDelegate();
        /// <summary>
        /// Runs on the UI thread. It reads the caret line and passes it through the Newline setter.
        /// If the caret has left the line where tracking started, tracking ends and a rescan is
        /// flagged.
        /// </summary>
        public void AutoChkIsComputeChangeInFunction()
        {
            if (this.IsDisposed) return;
            if (Oldlineinfunc >= 0)
            {
                // Caret line read on the UI thread.
                newline = ScintillaControl.NativeInterface.LineFromPosition(ScintillaControl.NativeInterface.GetCurrentPos());
                // The setter may clear CurPosFuncName and reset tracking when the caret has left
                // the function.
                Newline = newline;
                if (Oldlineinfunc != newline)//Oldline不相等,表示不是再同一行.
                {
                    Oldlineinfunc = -1;
                    m_hasChangeLine4GetFunction = true;
                }
            }
        }

        /// <summary>
        /// Rebuilds DyncKeyWords from the editor text under the shared Lua lock. When the caret is
        /// inside a function, it also registers variables declared in that function between its
        /// start and the caret line. Errors are swallowed, and the list refresh is always posted.
        /// </summary>
        public void GetFunctionInFunc()
        { 
            // Static lock on the main form, also taken by GetFunction, so only one extraction
            // updates the shared dictionaries at a time.
            lock (StrategyStudio.MainForms.MainForm.m_obj4LuaLock)
            {
                try
                {
                    Dictionary<string, SMUtility.Tools.requireclass> requirelist = new Dictionary<string, SMUtility.Tools.requireclass>();
                    SMUtility.Tools.GetRequireInfoFromContent(ref requirelist, ScintillaControl.Text, "\\");

                    requirelist = SMUtility.Tools.ReviseGetRequireInfoFromContent(requirelist, ScintillaControl.Text);

                    // Only this script's entries are rebuilt; NewFuncKeyWords from required files
                    // stays.
                    DesignView.Util.Strings.DyncKeyWords.Clear();
                    // Extraction of the whole script; the result replaces Cat.
                    SMUtility.Tools.CategoryNew cat = SMUtility.Tools.ExtractFromLua(ScintillaControl.Text);
                    Cat = cat;
                    // A null kvclass stores entries in DyncKeyWords without a module prefix.
                    this.ProcessAddFunctionFromCat(cat, null);
                    // Outside a function nothing more is done.
                    if (!string.IsNullOrEmpty(CurPosFuncName))
                    {
                        for (int i = 0; i < Cat.OwnedFunctions.Count; i++)
                        {
                            if (cat.OwnedFunctions[i].FuncName == CurPosFuncName)
                            {
                                System.Text.StringBuilder s = new System.Text.StringBuilder();
                                // Lines are split on "\n", so indexes match zero-based line
                                // numbers.
                                string[] testline = System.Text.RegularExpressions.Regex.Split(ScintillaControl.Text, "\n");
                                // From the function's start line through the caret line,
                                // inclusive.
                                for (int k = cat.OwnedFunctions[i].FuncStartLine; k <= Newline; k++)
                                {
                                    // Tabs become four spaces, carriage returns are removed and
                                    // the line is trimmed.
                                    string curtxt = testline[k].Replace("\t", "    ").Replace("\r", "").Trim().TrimStart(new char[0]).TrimEnd(new char[0]);
                                    // Blank lines and definition lines are left out, so the
                                    // extract sees only the body statements.
                                    if (!string.IsNullOrEmpty(curtxt) && 
                                        !System.Text.RegularExpressions.Regex.Match(curtxt, C_PREFIX_MORPHOLOGY, System.Text.RegularExpressions.RegexOptions.IgnoreCase).Success)
                                    { 
                                        s.Append(curtxt + "\r\n");
                                    }                                                                        
                                }
                                SMUtility.Tools.CategoryNew SubCat = SMUtility.Tools.ExtractFromLua(s.ToString());
                                if (SubCat == null) break;
                                // Only variables from the body are registered; its functions are
                                // removed first.
                                SubCat.OwnedFunctions.Clear();
                                this.ProcessAddFunctionFromCat(SubCat, null);
                                break;
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
                // Posted after the lock's work so the list picks up the new entries on the UI
                // thread.
                if (this.IsHandleCreated) this.BeginInvoke(new AutoCompAddNewAddDyncFuncKeyWordsDelegate(AutoCompAddNewAddDyncFuncKeyWords));
            }
        }
        #endregion

        #region "autocomplete 自动添加提示词"

        /// <summary>
        /// Runs every 200 ms on a background thread and handles edits outside functions. While a
        /// definition line is pending, it posts the caret-line check. When a full rescan is flagged
        /// and the caret is outside every function, it clears the flag and runs GetFunction on this
        /// thread.
        /// </summary>
        private void CheckFunctionLoop()
        {
            while (true)
            {
                if (this.IsDisposed || this.Disposing)
                {
                    return;
                }
                // oldline of 0 or more means an edit is waiting for the caret to leave its line.
                if (this.IsHandleCreated && oldline >= 0)
                {                   
                    try
                    {
                        this.BeginInvoke(new AutoChkIsComputeChangeDelegate(AutoChkIsComputeChange));
                    }
                    catch
                    {

                    }
                }
                // Inside a function the flag stays set; the rescan happens after the caret leaves
                // the function.
                if (m_hasModify4GetFunction && this.IsHandleCreated && string.IsNullOrEmpty(CurPosFuncName))
                {
                    m_hasModify4GetFunction = false;
                    // Runs on this background thread.
                    GetFunction();
                }
                // 200 ms polling interval.
                System.Threading.Thread.Sleep(200);
            }
        }

        private delegate void AutoCompAddNewAddFuncKeyWordsDelegate();
        /// <summary>
        /// Refreshes the list's entries from NewFuncKeyWords on the UI thread. Errors are ignored.
        /// </summary>
        public void AutoCompAddNewAddFuncKeyWords()
        {
            try { autoComplementList.AddNewAddFuncKeyWords(); }
            catch { }
        }
        private delegate void AutoChkIsComputeChangeDelegate();
        public void AutoChkIsComputeChange()
        {
            if (oldline >= 0)
            {
                int line = ScintillaControl.NativeInterface.LineFromPosition(ScintillaControl.NativeInterface.GetCurrentPos());
                // Still on the same line: the rescan keeps waiting.
                if (oldline != line)//Oldline不相等,表示不是再同一行.
                {
                    oldline = -1;
                    m_hasModify4GetFunction = true;
                }
            }
        }

        /// <summary>
        /// Full rebuild under the shared Lua lock. It clears the dynamic and required-file
        /// dictionaries and extracts the script into DyncKeyWords, refreshing the function list. It
        /// then extracts each required file that exists on disk into NewFuncKeyWords, with its
        /// module prefixes. Errors are swallowed, and the list refresh is always posted.
        /// </summary>
        public void GetFunction()
        {
            lock (StrategyStudio.MainForms.MainForm.m_obj4LuaLock)
            {
                try
                {
                    Dictionary<string, SMUtility.Tools.requireclass> requirelist = new Dictionary<string, SMUtility.Tools.requireclass>();
                    // Collects the script's require statements, resolved with "\" as the path
                    // separator.
                    SMUtility.Tools.GetRequireInfoFromContent(ref requirelist, ScintillaControl.Text, "\\");

                    requirelist = SMUtility.Tools.ReviseGetRequireInfoFromContent(requirelist, ScintillaControl.Text);

                    // Both dictionaries are rebuilt from scratch, so removed functions disappear
                    // from completion.
                    DesignView.Util.Strings.NewFuncKeyWords.Clear();
                    DesignView.Util.Strings.DyncKeyWords.Clear();
                    // The script's own functions and variables; the result replaces Cat.
                    SMUtility.Tools.CategoryNew cate = SMUtility.Tools.ExtractFromLua(ScintillaControl.Text);
                    Cat = cate;
                    // No require info, so the entries go to DyncKeyWords.
                    this.ProcessAddFunctionFromCat(cate, null);
                    // Refreshes the function list on the UI thread and keeps OriganlFunctionName
                    // checked.
                    RefreshluaTreePanel(cate, OriganlFunctionName);

                    string luafile = string.Empty;
                    int i = 0;
                    // Each required file that exists on disk is parsed too.
                    foreach (KeyValuePair<string, SMUtility.Tools.requireclass> kvp in requirelist)
                    {
                        SMUtility.Tools.requireclass requireinfo = kvp.Value;
                        luafile = requireinfo.luafname;
                        // Files that do not exist are skipped silently.
                        if (System.IO.File.Exists(luafile))
                        {
                            string luacontent = SMUtility.Tools.GetTxtFileContent(luafile);
                            cate = SMUtility.Tools.ExtractFromLua(luacontent);
                            if (cate != null)
                            {
                                // With require info, entries go to NewFuncKeyWords under the
                                // module's prefixes.
                                this.ProcessAddFunctionFromCat(cate, requireinfo);
                            }
                            i++;
                        }
                    }
                }
                catch (Exception)
                {
                }
                // Posted after the lock's work so the list shows the new entries.
                if (this.IsHandleCreated) this.BeginInvoke(new AutoCompAddNewAddFuncKeyWordsDelegate(AutoCompAddNewAddFuncKeyWords));
            }
        }

        private delegate void RefreshluaTreePanelDelegate(SMUtility.Tools.CategoryNew cat, string selectedF);
        /// <summary>
        /// Posts the function-list rebuild to the UI thread when a handle exists.
        /// </summary>
        private void RefreshluaTreePanel(SMUtility.Tools.CategoryNew cat, string selectedF)
        {
            // Before the handle exists, the rebuild is skipped.
            if (this.IsHandleCreated)
            {
                RefreshluaTreePanelDelegate refreshluaTreePanelDelegate = new RefreshluaTreePanelDelegate(this.RefreshluaTreePanelInThread);
                this.BeginInvoke(refreshluaTreePanelDelegate, new object[] { cat, selectedF });
            }
        }

        /// <summary>
        /// Rebuilds the function list on the UI thread. There is one entry per distinct function
        /// name, and the first occurrence keeps its line. The original function is checked without
        /// raising ItemCheck. Before the caret has ever moved, the view jumps to that function.
        /// </summary>
        public void RefreshluaTreePanelInThread(SMUtility.Tools.CategoryNew cat, string selectedF)
        {
            luaTreePanel1.FunctionList.Clear();
            luaTreePanel1.Funcnamelist.Clear();
            this.LV_ControlType.Items.Clear();
            // The lists are emptied even when there is no extraction result.
            if (cat == null) return;
            for (int i = 0; i < cat.OwnedFunctions.Count; i++)
            {
                LuaTreePanel.FunctionModel Func = new LuaTreePanel.FunctionModel();
                Func.Function = cat.OwnedFunctions[i].FuncName;
                Func.LineNumber = cat.OwnedFunctions[i].FuncStartLine;
                Func.ExecuteLuaFunctionName = cat.OwnedFunctions[i].FuncMorphology;

                // A repeated name, such as a redefinition, keeps the first entry.
                if (!luaTreePanel1.Funcnamelist.Contains(Func.Function))
                {
                    luaTreePanel1.Funcnamelist.Add(Func.Function);
                    luaTreePanel1.FunctionList.Add(Func);

                    ListViewItem lvTemplate = new ListViewItem(Func.Function);
                    lvTemplate.ToolTipText = Func.Function;

                    this.LV_ControlType.Items.Add(lvTemplate);
                    // The original function's checkbox is set directly.
                    if (Func.Function == OriganlFunctionName)
                    {
                        // ItemCheck is detached around the assignment, so no confirmation dialog
                        // appears.
                        LV_ControlType.ItemCheck -= this.LV_ControlType_ItemCheck;
                        lvTemplate.Checked = true;
                        LV_ControlType.ItemCheck += this.LV_ControlType_ItemCheck;
                    }
                }
            }

            // Newline is -1 before any click or key release, so this jump happens on first load.
            if (Newline == -1)
            {
                GotoTreePanel(OriganlFunctionName);
                GotoFuncitonStart(OriganlFunctionName);
            }
        }

        /// <summary>
        /// 处理工作空间下面的控件
        /// </summary>
        private void ProcessTargetScopeDict()
        {
            // Registers each root node of the scope picker as a completion word. The key is the
            // text between "(" and ")", and the value is the node text tagged "<!--WorkSpace-->".
            // Existing keys are left unchanged.
            if (this.TargetScopeForm.treeView1.Nodes.Count > 0)
            {
                string ctrlname = string.Empty;
                foreach (TreeNode ctrlNode in this.TargetScopeForm.treeView1.Nodes)
                {
                    // "WorkSpace(main)" splits into "WorkSpace" and "main)", which gives "main".
                    ctrlname = Regex.Split(ctrlNode.Text, @"[(]+")[1].Replace(")", "");
                    // Adds only new names; entries from earlier calls stay.
                    if (!DesignView.Util.Strings.WorkSpceKeyWords.ContainsKey(ctrlname))
                    {
                        // The "<!--WorkSpace-->" tag marks the value as a workspace entry.
                        DesignView.Util.Strings.WorkSpceKeyWords.Add(ctrlname, string.Format("{0}{1}", ctrlNode.Text, "<!--WorkSpace-->"));
                    }
                }
            }
        }

        /// <summary>
        /// Stores an extraction result in the keyword dictionaries. Each function gets an XML
        /// description under every applicable module prefix, and module globals and script locals
        /// get text entries. A null kvclass means the current script (DyncKeyWords); otherwise a
        /// required file (NewFuncKeyWords). Errors are swallowed.
        /// </summary>
        private void ProcessAddFunctionFromCat(SMUtility.Tools.CategoryNew cat, SMUtility.Tools.requireclass kvclass)
        {
            if (cat == null) return;
            try
            {
                // Decides whether global variables are exposed.
                bool ismodule = false;
                if (cat.OwnedFunctions.Count > 0)
                {
                    List<string> rv = new List<string>();

                    // Prefixes depend on how the file was required.
                    if (kvclass != null)
                    {
                        if (kvclass.ismodule)
                        {
                            // A module is reachable through its module name, for example "util.".
                            rv.Add(string.Format("{0}.", kvclass.modulename));
                        }
                        // A module assigned to a variable is also reachable through that variable.
                        if (kvclass.ismodule && kvclass.requirestring.Contains("="))
                        {
                            // For "u = require('util')", the part before "=" gives "u.".
                            if (!kvclass.requirestring.Contains("local"))
                            {
                                rv.Add(string.Format("{0}.", kvclass.requirestring.Split(new char[] { '=' })[0].Replace("local", "").Trim()));
                            }
                            else
                            {
                                // A local alias counts only if the script contains that exact
                                // require string and the prefix is not already listed.
                                if (!rv.Contains(string.Format("{0}.", kvclass.requirestring.Split(new char[] { '=' })[0].Replace("local", "").Trim())) && ScintillaControl.Text.Contains(kvclass.requirestring))
                                {
                                    rv.Add(string.Format("{0}.", kvclass.requirestring.Split(new char[] { '=' })[0].Replace("local", "").Trim()));
                                }
                            }
                        }
                        // A non-module required without assignment exposes its names unprefixed.
                        if (!kvclass.ismodule && !kvclass.requirestring.Contains("="))
                        {
                            rv.Add("");
                        }
                        // With no prefix found, names are registered unprefixed.
                        if (rv.Count == 0)
                        {
                            rv.Add("");
                        }
                    }
                    else
                    {
                        // The current script's own names are unprefixed.
                        rv.Add("");
                    }



                    // One entry per prefix and function. For example "util." and "u." give two
                    // entries per function.
                    for (int k = 0; k < rv.Count; k++)
                    {
                        for (int i = 0; i < cat.OwnedFunctions.Count; i++)
                        {
                            // Local functions of required files are not visible to this script;
                            // the script's own local functions are kept.
                            if ((kvclass != null && !cat.OwnedFunctions[i].IsLocalFunction) || kvclass == null)
                            {
                                System.Text.StringBuilder xmlDocuments = new System.Text.StringBuilder();
                                xmlDocuments.AppendLine(@"<?xml version=""1.0"" encoding=""UTF-8""?>");
                                xmlDocuments.AppendLine("<body>");

                                // Category stays empty for extracted functions, so AddRequireFile
                                // ignores them after a commit.
                                xmlDocuments.AppendLine(string.Format("\t<Category>{0}</Category>", ""));
                                xmlDocuments.AppendLine(string.Format("\t<FuncName>{0}</FuncName>", cat.OwnedFunctions[i].FuncName));
                                // The signature carries the prefix, for example "u." plus "fmt(s)"
                                // gives "u.fmt(s)"; ScintillaControl_KeyDown splits it on commas
                                // for highlighting.
                                xmlDocuments.AppendLine(string.Format("\t<FuncMorphology>{0}</FuncMorphology>", rv[k] + cat.OwnedFunctions[i].FuncMorphology));
                                xmlDocuments.AppendLine(string.Format("\t<FuncDesc>{0}</FuncDesc>", cat.OwnedFunctions[i].FuncDesc));
                                xmlDocuments.AppendLine("\t<Params>");
                                int j = 0;
                                // Para Ids count from 0 in the parameter dictionary's enumeration
                                // order; ScintillaControl_KeyDown picks entries by document order.
                                foreach (KeyValuePair<string, SMUtility.Tools.ParamsClass> kvp in cat.OwnedFunctions[i].Parms)
                                {
                                    xmlDocuments.AppendLine(string.Format("\t\t<Para Id=\"{0}\" Name=\"{1}\">", j, kvp.Key));
                                    // The description is wrapped in CDATA.
                                    xmlDocuments.AppendLine(string.Format("\t\t\t<ParamsDesc><![CDATA[{0}]]></ParamsDesc>", kvp.Value.ParmsDesc));
                                    xmlDocuments.AppendLine(string.Format("\t\t\t<ParamsDefault>{0}</ParamsDefault>", kvp.Value.ParmsDefault));
                                    xmlDocuments.AppendLine(string.Format("\t\t\t<ParamsType>{0}</ParamsType>", kvp.Value.ParmsType));
                                    xmlDocuments.AppendLine("\t\t</Para>");
                                    j++;
                                }
                                xmlDocuments.AppendLine("\t</Params>");
                                xmlDocuments.AppendLine("\t<Returns>");
                                bool result = false;
                                // Return values are written in CDATA only when there are any.
                                string value = ProcessReturnsList(cat.OwnedFunctions[i].ReturnVals, out result);
                                if (result)
                                {
                                    xmlDocuments.AppendLine("\t<![CDATA[");
                                    xmlDocuments.Append(value);
                                    xmlDocuments.AppendLine("\t]]>");
                                }
                                xmlDocuments.AppendLine("\t</Returns>");

                                xmlDocuments.AppendLine("\t<Sample>");
                                // Sample supplies the snippet keyprocInsert inserts.
                                if (!string.IsNullOrEmpty(cat.OwnedFunctions[i].Sample))
                                {
                                    xmlDocuments.AppendLine("\t<![CDATA[");
                                    xmlDocuments.Append(cat.OwnedFunctions[i].Sample);
                                    xmlDocuments.AppendLine("\t]]>");
                                }
                                xmlDocuments.AppendLine("\t</Sample></body>");

                                string key = cat.OwnedFunctions[i].FuncName;
                                // An existing Keywords entry under the same key is overwritten
                                // with the extracted description instead of getting a dynamic
                                // copy.
                                if (DesignView.Util.Strings.Keywords.ContainsKey(rv[k] + key))
                                {
                                    DesignView.Util.Strings.Keywords[rv[k] + key] = xmlDocuments.ToString();
                                }
                                else
                                {
                                    // The tag tells local functions from global ones.
                                    string titleTag = cat.OwnedFunctions[i].IsLocalFunction ? "LocalFunction" : "Function";
                                    // Current script into DyncKeyWords, required files into
                                    // NewFuncKeyWords.
                                    if (kvclass == null)
                                    {
                                        if (DesignView.Util.Strings.DyncKeyWords.ContainsKey(rv[k] + key))
                                        {
                                            DesignView.Util.Strings.DyncKeyWords.Remove(rv[k] + key);
                                        }
                                        // Removed first, so the newest description replaces an
                                        // older one.
                                        DesignView.Util.Strings.DyncKeyWords.Add(rv[k] + key, xmlDocuments.ToString() + "<!--" + titleTag + "-->");
                                    }
                                    else
                                    {
                                        if (DesignView.Util.Strings.NewFuncKeyWords.ContainsKey(rv[k] + key))
                                        {
                                            DesignView.Util.Strings.NewFuncKeyWords.Remove(rv[k] + key);
                                        }
                                        // Same replace-then-add for required files.
                                        DesignView.Util.Strings.NewFuncKeyWords.Add(rv[k] + key, xmlDocuments.ToString() + "<!--" + titleTag + "-->");
                                    }
                                }
                            }
                        }
                    }
                    // A required file uses its require info to decide; the current script is
                    // inspected.
                    if (kvclass != null)
                    {
                        ismodule = kvclass.ismodule;
                    }
                    else
                    {
                        // Module detection decides whether the script's globals are listed.
                        ismodule = SMUtility.Tools.IsModuleFromContent(cat.Text);
                    }
                    // Globals are added under every prefix, for example "util.count".
                    if (ismodule)
                    {
                        for (int v = 0; v < rv.Count; v++)
                        {
                            foreach (string key in cat.GlobalVarList.Keys)
                            {
                                if (kvclass == null)
                                {
                                    if (DesignView.Util.Strings.DyncKeyWords.ContainsKey(rv[v] + key))
                                    {
                                        DesignView.Util.Strings.DyncKeyWords.Remove(rv[v] + key);
                                    }
                                    // Value format: description, a blank line, the default value,
                                    // then "<!--GlobalVar-->".
                                    DesignView.Util.Strings.DyncKeyWords.Add(rv[v] + key, string.Format("{0}\n\n{1}<!--GlobalVar-->", cat.GlobalVarList[key].VarsDesc, cat.GlobalVarList[key].VarsDefault));
                                }
                                else
                                {
                                    if (DesignView.Util.Strings.NewFuncKeyWords.ContainsKey(rv[v] + key))
                                    {
                                        DesignView.Util.Strings.NewFuncKeyWords.Remove(rv[v] + key);
                                    }
                                    DesignView.Util.Strings.NewFuncKeyWords.Add(rv[v] + key, string.Format("{0}\n\n{1}<!--GlobalVar-->", cat.GlobalVarList[key].VarsDesc, cat.GlobalVarList[key].VarsDefault));
                                }
                            }
                        }
                    }
                    // Locals are offered only for the current script.
                    if (kvclass == null)
                    {
                        foreach (string key in cat.LocalVarList.Keys)
                        {
                            if (DesignView.Util.Strings.DyncKeyWords.ContainsKey(key))
                            {
                                DesignView.Util.Strings.DyncKeyWords.Remove(key);
                            }
                            // Local variable value with the "<!--LocalVar-->" tag.
                            DesignView.Util.Strings.DyncKeyWords.Add(key, string.Format("{0}\n\n{1}<!--LocalVar-->", cat.LocalVarList[key].VarsDesc, cat.LocalVarList[key].VarsDefault));
                        }
                    }
                }
                else
                {
                    // With no functions, a required non-module file exposes its globals; a module
                    // exposes none here.
                    if (kvclass != null)
                    {
                        // Non-module required files count as exposing their globals.
                        if (!kvclass.ismodule)
                        {
                            ismodule = true;
                        }
                    }
                    else
                    {
                        // The current script decides through module detection.
                        ismodule = SMUtility.Tools.IsModuleFromContent(cat.Text);
                    }
                    // Globals are registered unprefixed in this branch.
                    if (ismodule)
                    {
                        foreach (string key in cat.GlobalVarList.Keys)
                        {
                            if (kvclass == null)
                            {
                                if (DesignView.Util.Strings.DyncKeyWords.ContainsKey(key))
                                {
                                    DesignView.Util.Strings.DyncKeyWords.Remove(key);
                                }
                                DesignView.Util.Strings.DyncKeyWords.Add(key, string.Format("{0}\n\n{1}<!--GlobalVar-->", cat.GlobalVarList[key].VarsDesc, cat.GlobalVarList[key].VarsDefault));
                            }
                            else
                            {
                                if (DesignView.Util.Strings.NewFuncKeyWords.ContainsKey(key))
                                {
                                    DesignView.Util.Strings.NewFuncKeyWords.Remove(key);
                                }
                                DesignView.Util.Strings.NewFuncKeyWords.Add(key, string.Format("{0}\n\n{1}<!--GlobalVar-->", cat.GlobalVarList[key].VarsDesc, cat.GlobalVarList[key].VarsDefault));
                            }
                        }
                    }
                    if (kvclass == null)
                    {
                        foreach (string key in cat.LocalVarList.Keys)
                        {
                            if (DesignView.Util.Strings.DyncKeyWords.ContainsKey(key))
                            {
                                DesignView.Util.Strings.DyncKeyWords.Remove(key);
                            }
                            DesignView.Util.Strings.DyncKeyWords.Add(key, string.Format("{0}\n\n{1}<!--LocalVar-->", cat.LocalVarList[key].VarsDesc, cat.LocalVarList[key].VarsDefault));
                        }
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Joins the return descriptions, one per line, and reports whether there were any. Null or
        /// empty input gives an empty string with hasReturns false.
        /// </summary>
        private string ProcessReturnsList(List<string> list, out bool hasReturns)
        {
            hasReturns = false;
            // hasReturns stays false for null or empty lists.
            if (list == null || list.Count == 0) return string.Empty;
            System.Text.StringBuilder strb = new System.Text.StringBuilder();
            foreach (string item in list)
            {
                strb.AppendLine(item);
            }
            hasReturns = true;
            return strb.ToString();
        }
        #endregion

        #region "添加删除代码时,确定是否触发改变重读代码事件"

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_scintillaControl_BeforeTextDelete(object sender, ScintillaNet.TextModifiedEventArgs e)
        {
            // Decides, before a deletion, whether it may change definitions. A non-blank selection
            // is tested as text. A single-character delete tests the whole current line when the
            // character before the caret is not blank, and at column 0 a rescan is flagged
            // outright. Outside a function the full-rescan flag is set, inside one the in-function
            // flag.
            if (!m_hasModify4GetFunction)
            {
                // Selection being deleted, if any.
                ScintillaNet.Range selr = (sender as ScintillaNet.Scintilla).Selection.Range;
                if (!(selr == null) && !string.IsNullOrEmpty(selr.Text.Trim()))
                {
                    // Routing by caret position: empty name means full rescan, a name means
                    // in-function rescan.
                    if (string.IsNullOrEmpty(CurPosFuncName))
                    {
                        m_hasModify4GetFunction = isChkhasModify4GetFunction(selr.Text);
                    }
                    else
                    {
                        m_hasChangeLine4GetFunction = isChkhasModify4GetFunction(selr.Text);
                    }
                }
                else
                {
                    // Current line with its line break removed and tabs expanded, so column
                    // numbers index it directly.
                    string lcstr = (sender as ScintillaNet.Scintilla).Lines[selr.StartingLine.Number].Text.Replace("\r\n", "").Replace("\t", string.Empty.PadLeft((sender as ScintillaNet.Scintilla).NativeInterface.GetTabWidth(), ' '));
                    // Caret column, counting tabs at their width.
                    int currcol = (sender as ScintillaNet.Scintilla).NativeInterface.GetColumn((sender as ScintillaNet.Scintilla).NativeInterface.GetCurrentPos());//当前的列数
                    if (currcol > 0)
                    {
                        // Character before the caret. For "  x = 1" with the caret at column 5 it
                        // is "=", so the line is tested.
                        string backspacestr = lcstr.Substring(currcol - 1, 1); //添加退格键不为空格的判断
                        if (!string.IsNullOrEmpty(backspacestr.Trim()))
                        {
                            if (string.IsNullOrEmpty(CurPosFuncName))
                            {
                                m_hasModify4GetFunction = isChkhasModify4GetFunction(lcstr);
                            }
                            else
                            {
                                m_hasChangeLine4GetFunction = isChkhasModify4GetFunction(lcstr);
                            }
                        }
                    }
                    else
                    {
                        // Deleting at column 0 joins lines, so a rescan is flagged without
                        // testing.
                        if (string.IsNullOrEmpty(CurPosFuncName))
                        {
                            m_hasModify4GetFunction = true;
                        }
                        else
                        {
                            m_hasChangeLine4GetFunction = true;
                        }
                    }
                }
            }
            else 
            {
                // A full rescan is already pending, so the in-function rescan is flagged as well.
                m_hasChangeLine4GetFunction = true;
            }
        }
        private bool isChkhasModify4GetFunction(string lcstr)
        {
            try
            {
                if (!string.IsNullOrEmpty(lcstr))
                {
                    // C_PREFIX_BRIEFDES matches any line starting with a dash, so comment edits
                    // count too.
                    if (Regex.Match(lcstr, C_PREFIX_BRIEFDES, RegexOptions.IgnoreCase | RegexOptions.Multiline).Success ||
                        Regex.Match(lcstr, C_PREFIX_PARA, RegexOptions.IgnoreCase | RegexOptions.Multiline).Success ||
                        Regex.Match(lcstr, C_PREFIX_MORPHOLOGY, RegexOptions.IgnoreCase | RegexOptions.Multiline).Success ||
                        Regex.Match(lcstr, C_PREFIX_Require, RegexOptions.IgnoreCase | RegexOptions.Multiline).Success ||
                        Regex.Match(lcstr, C_PREFIX_GlobalVar, RegexOptions.IgnoreCase | RegexOptions.Multiline).Success ||
                        Regex.Match(lcstr, C_PREFIX_Module, RegexOptions.IgnoreCase | RegexOptions.Multiline).Success ||
                        Regex.Match(lcstr, C_PREFIX_LocalVar, RegexOptions.IgnoreCase | RegexOptions.Multiline).Success
                        )
                    {
                        // At least one pattern matched somewhere in the text.
                        return true;
                    }
                    else
                        return false;
                }
                else
                    return false;
            }
            catch
            {

            }
            // Reached only after an exception and treated as a match.
            return true;
        }
        /// <summary>
        /// 插入
        /// </summary>
        private void m_scintillaControl_BeforeTextInsert(object sender, ScintillaNet.TextModifiedEventArgs e)
        {
            // Only when no full rescan is pending. A single typed letter such as "a", or "=" on
            // its own, matches no pattern, so ordinary typing is caught by
            // ScintillaControl_TextChanged, which tests the whole line. A typed "-" does match.
            if (!m_hasModify4GetFunction)
            {
                if (string.IsNullOrEmpty(CurPosFuncName))
                {
                    // Outside a function: decides the full-rescan flag.
                    m_hasModify4GetFunction = isChkhasModify4GetFunction(e.Text);
                }
                else 
                {
                    // Inside a function: assigns the in-function flag from the test.
                    m_hasChangeLine4GetFunction = isChkhasModify4GetFunction(e.Text);
                }
            }
        }

        /// <summary>
        /// Same test as isChkhasModify4GetFunction, but it only sets the full-rescan flag and never
        /// clears it.
        /// </summary>
        private void chkhasModify4GetFunction(string lcstr)
        {
            try
            {
                if (!string.IsNullOrEmpty(lcstr))
                {
                    if (
                    Regex.Match(lcstr, C_PREFIX_BRIEFDES, RegexOptions.IgnoreCase | RegexOptions.Multiline).Success ||
                    Regex.Match(lcstr, C_PREFIX_PARA, RegexOptions.IgnoreCase | RegexOptions.Multiline).Success ||
                    Regex.Match(lcstr, C_PREFIX_MORPHOLOGY, RegexOptions.IgnoreCase | RegexOptions.Multiline).Success ||
                    Regex.Match(lcstr, C_PREFIX_Require, RegexOptions.IgnoreCase | RegexOptions.Multiline).Success ||
                    Regex.Match(lcstr, C_PREFIX_GlobalVar, RegexOptions.IgnoreCase | RegexOptions.Multiline).Success ||
                    Regex.Match(lcstr, C_PREFIX_Module, RegexOptions.IgnoreCase | RegexOptions.Multiline).Success ||
                    Regex.Match(lcstr, C_PREFIX_LocalVar, RegexOptions.IgnoreCase | RegexOptions.Multiline).Success
                        )
                    {
                        m_hasModify4GetFunction = true;
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// The first change, from loading text, flags a full rescan. Later, while the list is
        /// hidden and no rescan is pending, a current line that matches a definition pattern
        /// records its line in oldline, and the rescan waits until the caret leaves it. Every
        /// change marks the form modified.
        /// </summary>
        private void ScintillaControl_TextChanged(object sender, EventArgs e)
        {
            // True exactly once, on the first change.
            if (IsInitialize())
            {
                m_hasModify4GetFunction = true;
            }

            else if (autoComplementList != null && !autoComplementList.Visible && !m_hasModify4GetFunction)
            {
                // Current line without line-break characters.
                string str = ScintillaControl.Lines.Current.Text.Replace("\r\n", "").Replace("\r", "").Replace("\n", "");
                if (!string.IsNullOrEmpty(str) && !m_hasModify4GetFunction)//防止开始进入直接保存时,崩溃.
                {
                    try
                    {
                        // Unlike isChkhasModify4GetFunction, these matches are case-sensitive and
                        // single-line.
                        if (
                            System.Text.RegularExpressions.Regex.Match(str, C_PREFIX_BRIEFDES).Success ||
                            System.Text.RegularExpressions.Regex.Match(str, C_PREFIX_PARA).Success ||
                            System.Text.RegularExpressions.Regex.Match(str, C_PREFIX_MORPHOLOGY).Success ||
                            System.Text.RegularExpressions.Regex.Match(str, C_PREFIX_Require).Success ||
                            System.Text.RegularExpressions.Regex.Match(str, C_PREFIX_GlobalVar).Success ||
                            System.Text.RegularExpressions.Regex.Match(str, C_PREFIX_Module).Success ||
                            System.Text.RegularExpressions.Regex.Match(str, C_PREFIX_LocalVar).Success
                            )
                        {
                            // Recording the line defers the rescan; CheckFunctionLoop flags it
                            // after the caret moves to another line.
                            oldline = ScintillaControl.NativeInterface.LineFromPosition(ScintillaControl.NativeInterface.GetCurrentPos());
                        }
                    }
                    catch
                    {
                    }
                }
            }
            // Any text change, including the initial load, marks the form modified; loaders reset
            // it afterwards.
            SetModify(true);
            SetButtonEnable();
        }

        /// <summary>
        /// Returns true on the first call only and false on every later one.
        /// </summary>
        private bool IsInitialize()
        {
            // The first call flips isInitText for good.
            if (!isInitText)
            {
                isInitText = true;
                return true;
            }

            return false;
        }
        #endregion


        #region "EventHandler"
        //剪贴板
        private void ScintillaControl_SelectionChanged(object sender, EventArgs e)
        {
            // Selection changes alter which cut, copy and deselect commands apply.
            SetButtonEnable();
        }

        /// <summary>
        /// Sets toolbar and context-menu enabled states from the clipboard, the undo stack,
        /// navigation history and the selection.
        /// </summary>
        public void SetButtonEnable()
        {
            //剪贴板
            this.pasteToolStripMenuItem.Enabled = this.tsbtnPaste.Enabled = this.ScintillaControl.Clipboard.CanPaste;

            //撤销恢复
            this.tsbtnRedo.Enabled = this.ScintillaControl.UndoRedo.CanRedo;
            this.tsbtnUndo.Enabled = this.ScintillaControl.UndoRedo.CanUndo;

            //定位
            this.tsbLocNext.Enabled = this.ScintillaControl.DocumentNavigation.CanNavigateForward;
            this.tsbLocPrev.Enabled = this.ScintillaControl.DocumentNavigation.CanNavigateBackward;

            this.cutToolStripMenuItem.Enabled = this.tsbtnCut.Enabled = this.ScintillaControl.Selection.Length > 0;
            this.copyToolStripMenuItem.Enabled = this.tsbtnCopy.Enabled = this.ScintillaControl.Selection.Length > 0;
            // Enabled whenever Text is not null, even for an empty document.
            this.selectAllToolStripMenuItem.Enabled = this.tsbtnSelectAll.Enabled = this.ScintillaControl.Text == null ? false : true;

            //取消全选
            this.EscapeToolStripMenuItem.Enabled = this.tsbtnEscape.Enabled = this.ScintillaControl.Selection.Length > 0;
        }
        /// <summary>
        /// Gets or replaces the whole editor text. Setting it clears undo history and refreshes
        /// commands; TextChanged still fires and marks the form modified.
        /// </summary>
        public string CodeText
        {
            get { return this.ScintillaControl.Text; }
            set
            {
                this.ScintillaControl.Text = value;
                // Clearing undo history after replacing the text means a load cannot be undone
                // back to the previous content.
                this.ScintillaControl.UndoRedo.EmptyUndoBuffer();
                SetButtonEnable();
            }
        }
        #endregion

        #region 编辑菜单的分解
        /// <summary>
        /// Rebuilds the Edit menu each time it opens. Undo, Redo and Paste take their enabled state
        /// from the editor at that moment, and the indent, comment and bookmark commands sit in
        /// submenus. The items reuse the toolbar handlers.
        /// </summary>
        private void tsmiEdit_DropDownOpening(object sender, EventArgs e)
        {
            this.SuspendLayout();
            // The old items are removed before new ones are added, so items do not pile up across
            // openings.
            this.tsmiEdit.DropDownItems.Clear();
            ToolStripMenuItem tsmiunDo = new ToolStripMenuItem();
            ToolStripMenuItem tsmiRedo = new ToolStripMenuItem();

            ToolStripSeparator tss = new ToolStripSeparator();
            ToolStripMenuItem tsmiCut = new ToolStripMenuItem();
            ToolStripMenuItem tsmiCopy = new ToolStripMenuItem();
            ToolStripMenuItem tsmiPaste = new ToolStripMenuItem();


            ToolStripSeparator tsms = new ToolStripSeparator();
            ToolStripMenuItem tsmiFind = new ToolStripMenuItem();
            ToolStripMenuItem tsmiFineNext = new ToolStripMenuItem();
            ToolStripMenuItem tsmiReplace = new ToolStripMenuItem();
            ToolStripSeparator tss0 = new ToolStripSeparator();
            ToolStripMenuItem tsmiToLine = new ToolStripMenuItem();

            ToolStripSeparator tss1 = new ToolStripSeparator();
            ToolStripMenuItem tsmiEscape = new ToolStripMenuItem();
            ToolStripMenuItem tsmiSelectAll = new ToolStripMenuItem();

            ToolStripSeparator tss2 = new ToolStripSeparator();

            ToolStripMenuItem tsmiIndentAndOutdent = new ToolStripMenuItem();
            ToolStripMenuItem tsmiMark = new ToolStripMenuItem();
            ToolStripMenuItem tsmiComment = new ToolStripMenuItem();


            // 撤消
            tsmiunDo.Name = "tsmiUndo";
            tsmiunDo.Size = new System.Drawing.Size(112, 22);
            tsmiunDo.Text = "撤消(&U)   Ctrl + Z";
            // Snapshot of the undo stack taken when the menu opens.
            tsmiunDo.Enabled = this.ScintillaControl.UndoRedo.CanUndo;
            tsmiunDo.Click += new EventHandler(tsbtnUndo_Click);
            // 
            // tsmiRedo
            // 
            tsmiRedo.Name = ("tsmiRedo");
            tsmiRedo.Size = new System.Drawing.Size(112, 22);
            tsmiRedo.Text = "重做(&R)   Ctrl + Y";
            tsmiRedo.Enabled = this.ScintillaControl.UndoRedo.CanRedo;
            tsmiRedo.Click += new EventHandler(tsbtnRedo_Click);
            // 
            // toolStripSeparator2
            // 
            tss.Name = ("toolStripSeparator2");
            tss.Size = new System.Drawing.Size(109, 6);
            // 
            // tsmiCut
            // 
            tsmiCut.Name = ("tsmiCut");
            tsmiCut.Size = new System.Drawing.Size(112, 22);
            tsmiCut.Text = "剪切(&T)   Ctrl + X";
            tsmiCut.Click += new EventHandler(tsbtnCut_Click);
            // 
            // tsmiCopy
            // 
            tsmiCopy.Name = ("tsmiCopy");
            tsmiCopy.Size = new System.Drawing.Size(112, 22);
            tsmiCopy.Text = "复制(C)   Ctrl + C";
            tsmiCopy.Click += new EventHandler(tsbtnCopy_Click);
            // 
            // tsmiPaste
            // 
            tsmiPaste.Name = ("tsmiPaste");
            tsmiPaste.Size = new System.Drawing.Size(112, 22);
            tsmiPaste.Text = "粘贴(&V)   Ctrl + V";
            // Paste is enabled only when the clipboard holds something pasteable.
            tsmiPaste.Enabled = this.ScintillaControl.Clipboard.CanPaste;
            tsmiPaste.Click += new EventHandler(tsbtnPaste_Click);
            // 
            // toolStripSeparator3
            // 
            tsms.Name = ("toolStripSeparator3");
            tsms.Size = new System.Drawing.Size(109, 6);
            // 
            // tsmiFind
            // 
            tsmiFind.Name = ("tsmiFind");
            tsmiFind.Size = new System.Drawing.Size(112, 22);
            tsmiFind.Text = "查找(&F)   Ctrl + F";
            tsmiFind.Click += new EventHandler(tsbtnFind_Click);
            //
            // tsmiFineNext
            //
            tsmiFineNext.Name = "tsmiFineNext";
            tsmiFineNext.Size = new System.Drawing.Size(112, 22);
            tsmiFineNext.Text = "查找下一个   F3";
            tsmiFineNext.Click += new EventHandler(tsbtnFineNext_Click);
            // 
            // tsmiReplace
            // 
            tsmiReplace.Name = ("tsmiReplace");
            tsmiReplace.Size = new System.Drawing.Size(112, 22);
            tsmiReplace.Text = "替换(&H)   Ctrl + H";
            tsmiReplace.Click += new EventHandler(tsbtnReplace_Click);
            // 
            // toolStripSeparator4
            // 
            tss0.Name = ("toolStripSeparator4");
            tss0.Size = new System.Drawing.Size(109, 6);
            // 
            // tsmiToLine
            // 
            tsmiToLine.Name = ("tsmiToLine");
            tsmiToLine.Size = new System.Drawing.Size(112, 22);
            tsmiToLine.Text = "转到行(&G)   Ctrl + G";
            tsmiToLine.Click += new EventHandler(tsbtnToLine_Click);
            // 
            // toolStripSeparator5
            // 
            tss1.Name = ("toolStripSeparator5");
            tss1.Size = new System.Drawing.Size(109, 6);
            // 
            // tsmiEscape
            // 
            tsmiEscape.Name = ("tsmiEscape");
            tsmiEscape.Size = new System.Drawing.Size(112, 22);
            tsmiEscape.Text = "取消选中状态";
            tsmiEscape.Click += new EventHandler(tsbtnEscape_Click);
            // 
            // tsmiSelectAll
            // 
            tsmiSelectAll.Name = ("tsmiSelectAll");
            tsmiSelectAll.Size = new System.Drawing.Size(112, 22);
            tsmiSelectAll.Text = "全选   Ctrl + A";
            tsmiSelectAll.Click += new EventHandler(tsbtnSelectAll_Click);
            // 
            // toolStripSeparator6
            // 
            tss2.Name = ("toolStripSeparator6");
            tss2.Size = new System.Drawing.Size(109, 6);
            // 
            // tsmiIndent
            // 
            tsmiIndentAndOutdent.Name = ("tsmiIndentAndOutdent");
            tsmiIndentAndOutdent.Size = new System.Drawing.Size(112, 22);
            tsmiIndentAndOutdent.Text = "缩进";
            //
            // tsmiMark
            //
            tsmiMark.Name = "tsmiMark";
            tsmiMark.Size = new System.Drawing.Size(112, 22);
            tsmiMark.Text = "书签(&K)";
            //
            // tsmiComment
            //
            tsmiComment.Name = "tsmiComment";
            tsmiComment.Size = new System.Drawing.Size();
            tsmiComment.Text = "注释";

            // Top-level order: undo/redo, clipboard, find/replace, go to line, selection, then the
            // three submenus.
            this.tsmiEdit.DropDownItems.AddRange(new ToolStripItem[] {
            tsmiunDo,
            tsmiRedo,
            tss,
            tsmiCut,
            tsmiCopy,
            tsmiPaste,
            tsms,
            tsmiFind,
            tsmiFineNext,
            tsmiReplace,
            tss0,
            tsmiToLine,
            tss1,
            tsmiEscape,
            tsmiSelectAll,
            tss2,
            tsmiIndentAndOutdent,
            tsmiComment,
            tsmiMark});

            // 
            // tsmiOutdent
            // 
            ToolStripMenuItem tsmiOutdent = new ToolStripMenuItem();
            // Outdent and indent reuse the toolbar handlers, which shift by 4 columns.
            tsmiOutdent.Text= "向左缩进(选中状态) Shit + Tab";
            tsmiOutdent.Size = new System.Drawing.Size(112, 22);
            tsmiOutdent.Name = "tsmiOutdent";
            tsmiOutdent.Click += new EventHandler(this.tsbtnOutDent_Click);
            // 
            // tsmiIndent
            // 
            ToolStripMenuItem tsmiIndent = new ToolStripMenuItem();            
            tsmiIndent.Text = "向右缩进   Tab";
            tsmiIndent.Name = "tsmiIndent";
            tsmiIndent.Size = new System.Drawing.Size(112, 22);
            tsmiIndent.Click += new EventHandler(this.tsbtnIndent_Click);

            // 
            // tsmiComment
            // 
            ToolStripMenuItem tsmiCommentInner = new ToolStripMenuItem();
            tsmiCommentInner.Text = "注释选中行";
            tsmiCommentInner.Name = ("tsmiComment");
            tsmiCommentInner.Size = new System.Drawing.Size(112, 22);
            tsmiCommentInner.Click += new EventHandler(this.tsmiComment_Click);
            // 
            // tsmiunComment
            // 
            ToolStripMenuItem tsmiunCommentInner = new ToolStripMenuItem();
            tsmiunCommentInner.Text = "取消对选中行的注释";
            tsmiunCommentInner.Name = "tsmiunComment";
            tsmiunCommentInner.Size = new System.Drawing.Size(112, 22);
            tsmiunCommentInner.Click += new EventHandler(this.tsmiunComment_Click);
            // 
            // tsmiZoomIn
            // 
            ToolStripMenuItem tsmiZoomInner = new ToolStripMenuItem();
            tsmiZoomInner.Text = "放大";                         
            tsmiZoomInner.Name = "tsmiZoomIn";
            tsmiZoomInner.Size = new System.Drawing.Size(112, 22);
            tsmiZoomInner.Click += new EventHandler(this.tsmiZoomIn_Click);
            // 
            // tsmiZoomOut
            // 
            ToolStripMenuItem tsmiZoomOutInner = new ToolStripMenuItem();
            tsmiZoomOutInner.Text = "缩小";            
            tsmiZoomOutInner.Name = "tsmiZoomOut";
            tsmiZoomOutInner.Size = new System.Drawing.Size(112, 22);
            tsmiZoomOutInner.Click += new EventHandler(this.tsmiZoomOut_Click);
            // 
            // tsmiZoom
            // 
            ToolStripMenuItem tsmiZoomInner0 = new ToolStripMenuItem();
            tsmiZoomInner0.Text = "默认尺寸";
            tsmiZoomInner0.Name = "tsmiZoom";
            tsmiZoomInner0.Size = new System.Drawing.Size(112, 22);
            tsmiZoomInner0.Click += new EventHandler(this.tsmiZoom_Click);
            // The comment submenu holds comment and uncomment.
            tsmiComment.DropDownItems.AddRange(new ToolStripMenuItem[] { tsmiCommentInner, tsmiunCommentInner });
            // The indent submenu also carries the three zoom commands.
            tsmiIndentAndOutdent.DropDownItems.AddRange(new ToolStripItem[] {tsmiOutdent, tsmiIndent, tsmiZoomInner,tsmiZoomOutInner,tsmiZoomInner0});

            //
            // tsmiPreMark
            //
            ToolStripMenuItem tsmiPreMark1 = new ToolStripMenuItem();

            tsmiPreMark1.Text = "上一个书签   Shit + F2";
            tsmiPreMark1.Name= "tsmiPreMark";
            tsmiPreMark1.Size = new System.Drawing.Size(112, 22);
            tsmiPreMark1.Click += new EventHandler(this.tsbtnPreMark_Click);
            //
            // tsmiNextMark
            //
            ToolStripMenuItem tsmiNextMark1 = new ToolStripMenuItem();

            tsmiNextMark1.Text = "下一个书签      F2";
            tsmiNextMark1.Name = "tsmiNextMark";
            tsmiNextMark1.Size = new System.Drawing.Size(112, 22);
            tsmiNextMark1.Click += new EventHandler(this.tsbtnNextMark_Click);
            //
            // tsmiDeleteAddMark
            //
            ToolStripMenuItem tsmiDeleteAddMark1 = new ToolStripMenuItem();
            
            tsmiDeleteAddMark1.Text = "添加/删除书签     Ctrl + F2";
            tsmiDeleteAddMark1.Name = "tsmiDeleteAddMark";
            tsmiDeleteAddMark1.Size = new System.Drawing.Size(112, 22);
            tsmiDeleteAddMark1.Click += new EventHandler(this.tsbtnAddOrDeleteMark_Click);
            // The bookmark submenu holds previous, next and add/remove.
            tsmiMark.DropDownItems.AddRange(new ToolStripMenuItem[] {tsmiPreMark1,tsmiNextMark1,tsmiDeleteAddMark1});

            // Layout was suspended during the rebuild and is applied once here.
            this.ResumeLayout();
            this.PerformLayout();
        }


        #endregion

        /// <summary>
        /// String comparer for completion entries. Names starting with "_" sort after all others,
        /// and the rest compare case-insensitively. The direction comes from SortingOrder, and with
        /// the default None every pair compares equal.
        /// </summary>
        public class AutoCompleteStringListSorter : IComparer<string>
        {
            /// <summary>
            /// None, the default, makes Compare return 0 for every pair.
            /// </summary>
            private SortOrder OrderOfSort;
            private CaseInsensitiveComparer ItemComparer;

            public AutoCompleteStringListSorter()
            {
                // CaseInsensitiveComparer compares using the current culture.
                OrderOfSort = SortOrder.None;
                ItemComparer = new CaseInsensitiveComparer();
            }

            /// <summary>
            /// Computes the ascending result first, then applies the configured direction.
            /// </summary>
            public int Compare(string x, string y)
            {
                int result = 0;
                string tx = x;

                string ty = y;
                try
                {
                    // Example: "_x" against "a" gives 1, so "a" comes first in ascending order.
                    if (tx.StartsWith("_") && !ty.StartsWith("_"))
                    {
                        result = 1;
                    }
                    else if (!tx.StartsWith("_") && ty.StartsWith("_"))
                    {
                        result = -1;
                    }
                    else
                    {
                        // Neither or both start with "_": plain case-insensitive order, so "Abc"
                        // equals "abc".
                        result = ItemComparer.Compare(tx, ty);
                    }
                }
                catch (Exception ex)
                {
                    // A failure, such as a null string, is shown in a message box and the result
                    // stays 0.
                    MessageBox.Show(ex.ToString(), "AutoCompleteListSorter");
                }
                // Descending negates the result, and None returns 0.
                if (OrderOfSort == SortOrder.Ascending)
                {
                    return result;
                }
                else if (OrderOfSort == SortOrder.Descending)
                {
                    return (-result);
                }
                else
                {
                    // SortOrder.None: all entries compare equal.
                    return 0;
                }
            }

            /// <summary>
            /// Sets the direction Compare applies; the constructor starts it at None.
            /// </summary>
            public SortOrder SortingOrder
            {
                set
                {
                    OrderOfSort = value;
                }
                get
                {
                    return OrderOfSort;
                }
            }
        }
    }
}
