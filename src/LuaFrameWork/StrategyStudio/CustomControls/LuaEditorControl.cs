/*
 * Hosts a Scintilla Lua editor and keeps an outline of the edited script's functions current for
 * autocompletion while the user types. The constructor starts two background polling loops that
 * share flags with the UI thread. Every 200 ms, CheckFunctionLoop runs the full parse in
 * GetFunction when HasModify4GetFunction is set. Every 20 ms, while the caret is inside a
 * function, CheckIsInFuncLoop runs GetFunctionInFunc when HasChangeLine4GetFunction is set. Caret
 * moves reach these loops through AutoChkIsComputeChange and the Newline setter, which match the
 * caret line against Cat's function ranges to set CurPosFuncName. Parses hold
 * MainForm.m_obj4LuaLock and read ScintillaControltext, and they hand results to the UI only
 * through BeginInvoke.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Text.RegularExpressions;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Common;
using DesignView;
using DesignView.CustomControls;
using DesignView.Util;
using LuaInterface;
using LuaMaker;
using LuaMaker.EditorControls;
using ScintillaNet;
using StrategyStudio.MainForms;
using Tools = ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools;
using CategoryNew = ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.CategoryNew;
using requireclass = ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.requireclass;

namespace StrategyStudio.CustomControls
{
    /// <summary>
    /// LuaEditor的控件
    /// </summary>
    public partial class LuaEditorControl : BaseControl
    {
        #region lua解析相关

        /// <summary>
        /// 函数定义处的正则表达式
        /// </summary>
        const string C_PREFIX_MORPHOLOGY = "(((^((\\s)*(-)*(\\s)*(local)*[\\w]+((\\s)*(,)+(\\s)*[\\w]+(\\s)*)*(\\s)*[=]+)|(^(\\s)*(-)*(\\s)*(local)*(\\s)*(\\w)+(\\[){1}.*(\\]){1}(\\s)*[=]+))(\\s)*function(\\s)*[(]+)|(^(\\s)*(-)*(\\s)*(local)*(\\x09)*(\\x20)*function(.)*(\\w)+.*[(]+(\\w)*.*[)]+))";

        /// <summary>
        /// 正则表达式，require
        /// </summary>
        const string C_PREFIX_Require = "^(-)??(local)??(\t)*( )*([\" \"].*|[\\s]*)require.*";

        /// <summary>
        ///  全局变量
        /// </summary>
        const string C_PREFIX_GlobalVar = "(^((\\s)*(-)*(?!local)[\\w]+((\\s)*(,)+(\\s)*[\\w]+(\\s)*)*(\\s)*[=]+)|(^(\\s)*(-)*(\\s)*(?!local)(\\s)*(\\w)+([_.])*(\\w)+(\\s)*(?!\\().{1}(.)?(\\w)+(.)?.{1}(\\s)*[=]+))(?!(\\s)*function)";
        /// <summary>
        /// 局部变量
        /// </summary>
        const string C_PREFIX_LocalVar = "((^((\\s)*(-)*(\\s)*(local)+(\\s)+(\\s)*[\\w]+((\\s)*(,)+(\\s)*[\\w]+(\\s)*)*(\\s)*[=]+)|(^(\\s)*(-)*(\\s)*(local)+(\\s)+(\\s)*(\\w)+([_.])*(\\w)+(\\s)*(?!\\().{1}(.)?(\\w)+(.)?.{1}(\\s)*[=]+))(?!(\\s)*function))|(^((\\s)*(-)*(\\s)*(local)+(\\s)+(\\s)*[\\w]+((\\s)*(,)+(\\s)*[\\w]+(\\s)*)*(\\s)*$))|(^(\\s)*(-)*(\\s)*(local)+(\\s)+(\\s)*(\\w)+([_.])*(\\w)+(\\s)*(?!\\().{1}(.)?(\\w)+(.)?.{1}(\\s)*$)";

        /// <summary>
        /// 参数说明
        /// </summary>
        const string C_PREFIX_PARA = "^-*.@param ";

        /// <summary>
        /// 简要说明
        /// </summary>
        const string C_PREFIX_BRIEFDES = @"^(\s)*-{2,}?";

        /// <summary>
        /// 正则表达式，module
        /// </summary>
        const string C_PREFIX_Module = "^(-)*(local)??(\t)*( )*([\" \"].*|[\\s]*)module.*";

        const string charList = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";

        #endregion

        #region 成员变量
        public DockingManager            m_dockingManager;
        public WindowContent             wb; //bottom
        public WindowContent             wt; //top
        public Content                   subLuaTableContent;
        public Content                   leafLuaTableContent;
        public MyLuaTable                SubLuaTableControl;
        public MyLuaTable                leafLuaTableControl;
        public Content                   bottomContent;
        public Content                   topContent;
        /// <summary>
        /// Threads created by StartParseThread; StopParseThread aborts whichever two threads these
        /// fields hold at the time it is called.
        /// </summary>
        Thread                           checkFunctionThread;
        Thread                           checkIsInFuncLoopThread;

        /// <summary>
        /// 是否是运行策略命令时的语法执行错误测试，不设断点，不打印信息
        /// </summary>
        bool isFxRun = false;

        private int m_currentline=-1;
        /// <summary>
        /// Caret line recorded before an edit, with -1 meaning no check is pending. While it is 0
        /// or more, CheckFunctionLoop posts AutoChkIsComputeChange on each pass. That method sets
        /// it back to -1 and requests a full parse once the caret is on another line.
        /// </summary>
        private int oldline = -1;

        /// <summary>
        /// Same role for the in-function parse. The Newline setter stores the caret line here on
        /// entering a function while it is -1, and CheckIsInFuncLoop posts
        /// AutoChkIsComputeChangeInFunction while it is 0 or more. It returns to -1 when the caret
        /// leaves every function or after that check handles a line move.
        /// </summary>
        private int oldLineInFunc = -1;


        /// <summary>
        /// Zero-based caret line, as LineFromPosition returns it. Writing this field directly skips
        /// the function lookup that assigning Newline performs.
        /// </summary>
        private int newline = -1;


        /// <summary>
        /// Name of the function in Cat whose line range holds Newline, or empty. CheckIsInFuncLoop
        /// does nothing while it is empty.
        /// </summary>
        string curPosFuncName = string.Empty;

        /// <summary>
        /// When true, CheckFunctionLoop runs a requested full parse even while the caret is inside
        /// a function.
        /// </summary>
        private bool m_isInitialLuaText = false;

        /// <summary>
        /// Set by ChkAutoComplementListIsShow while the completion list is open, which holds back
        /// CheckIsInFuncLoop's parse. It is cleared by StartParseThread and by
        /// AutoCompAddNewAddDyncFuncKeyWords.
        /// </summary>
        bool delayGetFunctionInFunc = false;

        /// <summary>
        /// Latest parse result for the whole text, replaced by both parse methods under the Lua
        /// lock and read by the Newline setter. It stays null until the first successful parse.
        /// </summary>
        CategoryNew cat = null;


        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.ToolStripLabel lblFind;
        public System.Windows.Forms.ToolStripTextBox txtFind;
        private System.Windows.Forms.ContextMenuStrip luaContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem tsmiCut;
        private System.Windows.Forms.ToolStripMenuItem tsmiCopy;
        private System.Windows.Forms.ToolStripMenuItem tsmiPaste;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem FindAllReferenceMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmiFindAll;
        private System.Windows.Forms.ToolStripMenuItem tsmiFind;
        private System.Windows.Forms.ToolStripMenuItem tsmiFindNext;
        private System.Windows.Forms.ToolStripMenuItem tsmiReplace;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem tsmiSelectAll;
        public System.Windows.Forms.ToolStrip subToolStrip_Lua;
        private System.Windows.Forms.ToolStripButton tsbtnCut_Lua;
        private System.Windows.Forms.ToolStripButton tsbtnCopy_Lua;
        private System.Windows.Forms.ToolStripButton tsbtnPaste_Lua;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4_Lua;
        private System.Windows.Forms.ToolStripButton tsbtnFind_Lua;
        private System.Windows.Forms.ToolStripButton tsbtnFindNext_Lua;
        private System.Windows.Forms.ToolStripButton tsbtnReplace_Lua;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5_Lua;
        private System.Windows.Forms.ToolStripButton tsbtnSelectAll_Lua;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3_Lua;
        private System.Windows.Forms.ToolStripButton tsbSetFont_Lua;
        private System.Windows.Forms.ToolStripButton tsbEditorConfig_Lua;
        public System.Windows.Forms.ToolStripMenuItem tsbParseLua;
        public System.Windows.Forms.ToolStripMenuItem tsbGotoDefine;
        public System.Windows.Forms.ToolStripMenuItem tsbfxrun;
        private System.Windows.Forms.ToolStripButton tsbLocPrev;
        private System.Windows.Forms.ToolStripButton tsbLocNext;
        public ScintillaNet.Scintilla m_scintillaControl;
        private System.Windows.Forms.ToolStripMenuItem ExpandRequireLuaFile;
        private System.Windows.Forms.ToolStripMenuItem ExpandAllRequireLuaFile;
        public System.Windows.Forms.ToolStripButton btnNext;
        public System.Windows.Forms.ToolStripButton brnPrevious;
        public System.Windows.Forms.ToolStripButton btnHighlightAll;
        public System.Windows.Forms.ToolStripButton btnClearHighlights;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton btnGoToLine;
        private System.Windows.Forms.ToolStripButton btnToLeft;
        private System.Windows.Forms.ToolStripButton btnToRight;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem comment;
        private System.Windows.Forms.ToolStripMenuItem uncomment;
        private System.Windows.Forms.ToolStripButton ZoomOut;
        private System.Windows.Forms.ToolStripButton ZoomIn;
        private System.Windows.Forms.ToolStripMenuItem foldMenuItem;
        private System.Windows.Forms.ToolStripMenuItem foldAllMenuItem;
        private System.Windows.Forms.ToolStripMenuItem unfoldAllMenuItem;
        private System.Windows.Forms.ToolStripButton zoom;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton printView;
        private System.Windows.Forms.ToolStripButton print;
        private System.Windows.Forms.ToolStripButton tsbDeleteLine;
        private System.Windows.Forms.ToolStripButton btnDeleteEmptyLine;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        public System.Windows.Forms.ToolStripMenuItem run;
        public System.Windows.Forms.ToolStripMenuItem stop;
        public System.Windows.Forms.ToolStripMenuItem stepinto;
        public System.Windows.Forms.ToolStripMenuItem stepout;
        public System.Windows.Forms.ToolStripMenuItem stepover;
        public System.Windows.Forms.ToolStripMenuItem debugrun;
        private System.Windows.Forms.ToolStripButton DoTheString;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem addwatch;
        private System.Windows.Forms.ToolStripMenuItem utf8save;
        private System.Windows.Forms.ToolStripMenuItem GotoDefineMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStripMenuItem tsbFolder;
        private System.Windows.Forms.ToolStripMenuItem tsmi_rxrun;

        #endregion

        #region 属性
        public bool IsFxRun
        {
            get { return isFxRun; }
            set { isFxRun = value; }
        }
        public Scintilla ScintillaControl
        {
            get
            {
                return m_scintillaControl;
            }
        }

        public bool IsInitialLuaText
        {
            get { return m_isInitialLuaText; }
            set { m_isInitialLuaText = value; }
        }

        public int CureentLine
        {
            get
            {
                return m_currentline;
            }
            set
            {
                m_currentline = value;
            }
        }

        public int Oldline
        {
            get
            {
                return oldline;
            }
            set
            {
                oldline = value;
            }
        }

        public int Oldlineinfunc
        {
            get { return oldLineInFunc; }
            set { oldLineInFunc = value; }
        }
        /// <summary>
        /// Assigning this property re-derives CurPosFuncName from Cat and may start an in-function
        /// parse at once.
        /// </summary>
        public int Newline
        {
            get
            {
                return newline;
            }
            set
            {
                newline = value;
                if (Cat != null)
                {
                    int is_newline_in_func = 0;
                    string oldfunc = CurPosFuncName;
                    // An empty OwnedFunctions list leaves CurPosFuncName unchanged. Only a null
                    // Cat clears it.
                    if (Cat.OwnedFunctions.Count > 0)
                    {
                        for (int i = 0; i < Cat.OwnedFunctions.Count; i++)
                        {
                            if (newline >= Cat.OwnedFunctions[i].FuncStartLine && newline <= Cat.OwnedFunctions[i].FuncEndLine)
                            {
                                CurPosFuncName = Cat.OwnedFunctions[i].FuncName;
                                // Only on entry, while no line is stored, is a parse started
                                // immediately and the entry line stored. Later moves inside the
                                // function are judged by AutoChkIsComputeChangeInFunction.
                                if (Oldlineinfunc == -1)
                                {
                                    // The parse thread reads ScintillaControltext and posts back
                                    // to this control, so no parse starts before the handle exists
                                    // or while the text is empty.
                                    if (this.IsHandleCreated && !string.IsNullOrEmpty(ScintillaControltext))
                                    {
                                        GetFunctionInFuncImmediately();
                                    }
                                    Oldlineinfunc = newline;
                                }
                                is_newline_in_func = 1;
                                break;
                            }
                        }
                        // Leaving every function clears the name and the stored line and raises
                        // the reparse flag. With the name empty, CheckIsInFuncLoop ignores that
                        // flag, and CheckFunctionLoop may run full parses again.
                        if (is_newline_in_func == 0)
                        {
                            if (!string.IsNullOrEmpty(curPosFuncName))
                            {
                                CurPosFuncName = "";
                                Oldlineinfunc = -1;
                                HasChangeLine4GetFunction = true;
                            }
                        }
                        // A change away from a non-empty name starts one more parse, for example
                        // from "a" to "b" or from "a" to empty. With the name now empty, that
                        // parse only rebuilds Cat and the dynamic keywords.
                        if (oldfunc != CurPosFuncName)
                        {
                            if (!string.IsNullOrEmpty(oldfunc))
                            {
                                GetFunctionInFuncImmediately();
                            }
                        }
                    }

                }
                else
                {
                    // Without a parse result there is no function range to be in.
                    CurPosFuncName = "";
                }
            }
        }
        public bool DelayGetFunctionInFunc
        {
            get { return delayGetFunctionInFunc; }
            set { delayGetFunctionInFunc = value; }
        }
        /// <summary>
        /// 当前文件信息
        /// </summary>
        public CategoryNew Cat
        {
            get { return cat; }
            set { cat = value; }
        }

        /// <summary>
        /// 当前位置所属函数名
        /// </summary>
        public string CurPosFuncName
        {
            get { return curPosFuncName; }
            set
            {
                curPosFuncName = value;
            }
        }
        /// <summary>
        /// 当前编辑的文件的名字
        /// </summary>
        string m_LuaFileName;
        /// <summary>
        /// 当前编辑的文件的唯一标识GUID
        /// </summary>
        string guid;

        public string LuaFileName
        {
            get { return m_LuaFileName; }
            set { m_LuaFileName = value; }
        }

        public string GUID
        {
            get { return guid; }
            set { guid = value; }
        }
        #endregion

        #region 柱状图相关
        /// <summary>
        /// scintilla控件增加了数据区块的间距
        /// </summary>
        private readonly int m_lineNumberMarginWidth = 30;
        private readonly int m_folderMarginWidth = 20;
        private Stack<int> m_Stack4CursorPos = new Stack<int>();
        private Stack<int> m_Stack4CursorPos_Next = new Stack<int>();
        #endregion

        #region INotesParse 成员

        private bool m_IsDisplayNote = true;

        /// <summary>
        /// 是否显示弹出框提示，显示参数、功能、返回值
        /// </summary>
        public bool IsDisplayNote
        {
            get { return m_IsDisplayNote; }
            set
            {
                // The handler is attached only on a false-to-true change, so it cannot be added
                // twice. Removing a delegate that is not attached does nothing in .NET, so every
                // false assignment can remove unconditionally.
                if (value)
                {
                    if (!m_IsDisplayNote)
                    {
                        m_scintillaControl.MouseMove += new MouseEventHandler(m_scintillaControl_MouseMove);
                    }
                }
                else
                {
                    m_scintillaControl.MouseMove -= new MouseEventHandler(m_scintillaControl_MouseMove);
                }
                m_IsDisplayNote = value;
            }
        }
        private DateTime m_LastModify4GetFunction = DateTime.MinValue;
        Balloon balloon = new Balloon();
        BalloonTip tip = new BalloonTip();
        /// <summary>
        /// 用于标识更新智能提示函数库的时间
        /// </summary>
        public DateTime LastModify4GetFunction
        {
            get { return m_LastModify4GetFunction; }
            // Recording a new time also raises the full-parse request. CheckFunctionLoop then acts
            // on it within about 200 ms, provided the caret is outside functions or
            // IsInitialLuaText is true.
            set
            {
                m_LastModify4GetFunction = value;
                m_hasModify4GetFunction = true;
            }
        }
        public bool CanWrite
        {
            get
            {
                return m_scintillaControl.IsReadOnly;
            }
            set
            {
                m_scintillaControl.IsReadOnly = value;

            }
        }

        #endregion

        /// <summary>
        /// Full-parse request, raised by the LastModify4GetFunction setter and by
        /// AutoChkIsComputeChange and consumed by CheckFunctionLoop.
        /// </summary>
        bool m_hasModify4GetFunction = false;

        public bool HasModify4GetFunction
        {
            get { return m_hasModify4GetFunction; }
            set { m_hasModify4GetFunction = value; }
        }

        /// <summary>
        /// Text the background parsers read instead of the control itself. While it is empty,
        /// neither loop nor the Newline setter starts a parse.
        /// </summary>
        string scintillaControltext = string.Empty;
        public string ScintillaControltext
        {
            get { return scintillaControltext; }
            set { scintillaControltext = value; }
        }

        /// <summary>
        /// In-function reparse request. CheckIsInFuncLoop acts on it only while CurPosFuncName is
        /// non-empty. GetFunctionInFuncImmediately clears it before starting its thread, and the
        /// loop clears it after its own parse.
        /// </summary>
        bool m_hasChangeLine4GetFunction = false;

        public bool HasChangeLine4GetFunction
        {
            get { return m_hasChangeLine4GetFunction; }
            set { m_hasChangeLine4GetFunction = value; }
        }

        /// <summary>
        /// Completion list whose keyword sets are rebuilt on the UI thread after each parse. Its
        /// Visible state is what pauses the in-function parse.
        /// </summary>
        AutoComplementList autoComplementList = new AutoComplementList();

        /// <summary>
        /// 构造函数
        /// </summary>
        public LuaEditorControl()
        {
            InitializeComponent();

            luaContextMenuStrip.Renderer = new StrategyStudio.MainForms.MenuRender();

            if (balloon == null)
            {
                balloon = new Balloon();
            }
            if (tip == null)
            {
                tip = new BalloonTip();
            }
            balloon.ShowCloseButton = false;
            // The polling threads start last, once the editor and docking are set up, because
            // their loops post calls that touch m_scintillaControl.
            InitialLuaEditor();
            InitDock();
            StartParseThread();
        }
        /// <summary>
        /// Both loops run as background threads, so they do not keep the process alive, and each
        /// returns on its own once the control is disposed. Clearing the delay first means the
        /// in-function loop starts unpaused.
        /// </summary>
        public void StartParseThread()
        {
            DelayGetFunctionInFunc = false;
            checkFunctionThread = new Thread(new ThreadStart(CheckFunctionLoop));
            checkFunctionThread.IsBackground = true;
            checkFunctionThread.Start();
            checkIsInFuncLoopThread = new Thread(new ThreadStart(CheckIsInFuncLoop));
            checkIsInFuncLoopThread.IsBackground = true;
            checkIsInFuncLoopThread.Start();
        }
        /// <summary>
        /// Thread.Abort raises ThreadAbortException in each loop. A loop stopped inside a parse
        /// releases MainForm.m_obj4LuaLock as its lock block unwinds.
        /// </summary>
        public void StopParseThread()
        {
            checkFunctionThread.Abort();
            checkIsInFuncLoopThread.Abort();
        }
        /// <summary>
        /// 立即更新函数信息
        /// </summary>
        public void GetFunctionInFuncImmediately()
        {
            // The flag is cleared before the thread starts so CheckIsInFuncLoop does not begin a
            // second parse for the same change. Parses started this way and by the loops queue on
            // MainForm.m_obj4LuaLock.
            HasChangeLine4GetFunction = false;
            new Thread(GetFunctionInFunc) { IsBackground = true }.Start();
        }
        /// <summary>
        /// Runs on its own thread. Checks that touch the control are posted to the UI thread with
        /// BeginInvoke, while the parse itself runs here synchronously.
        /// </summary>
        private void CheckIsInFuncLoop()
        {
            while (true)
            {
                if (this.IsDisposed || this.Disposing)
                {
                    return;
                }
                if (!string.IsNullOrEmpty(CurPosFuncName))
                {
                    // The editor can close between the handle check and the post; nothing is
                    // posted then, and the next pass sees it disposed.
                    try
                    {
                        if (this.IsHandleCreated && !string.IsNullOrEmpty(ScintillaControltext))
                        {
                            // A line-move check is posted while an entry line is stored, and a
                            // completion-list check is posted while a reparse is pending. An open
                            // list can then set DelayGetFunctionInFunc and hold back later parses.
                            if (Oldlineinfunc >= 0)
                            {
                                this.BeginInvoke(new AutoChkIsComputeChangeInFunctionDelegate(AutoChkIsComputeChangeInFunction));
                            }
                            if (HasChangeLine4GetFunction)
                            {
                                this.BeginInvoke(new ChkAutoComplementListIsShowDelegate(ChkAutoComplementListIsShow));
                            }
                        }
                    }
                    catch (InvalidOperationException)
                    {
                    }
                    if (HasChangeLine4GetFunction)
                    {
                        if (!DelayGetFunctionInFunc)
                        {
                            if (this.IsHandleCreated && !string.IsNullOrEmpty(ScintillaControltext))
                            {
                                GetFunctionInFunc();
                                HasChangeLine4GetFunction = false;
                            }
                        }
                    }
                }
                // While the delay is set, the loop skips its 20 ms sleep and polls continuously
                // until the flag clears.
                if (!DelayGetFunctionInFunc)
                {
                    Thread.Sleep(20);
                }
            }

        }

        /// <summary>
        /// 检测到智能提示列表框已经弹出来的时候
        /// </summary>
        public void ChkAutoComplementListIsShow()
        {
            // Runs on the UI thread. It only ever sets the delay; clearing is left to
            // AutoCompAddNewAddDyncFuncKeyWords and StartParseThread.
            if (autoComplementList.Visible)
            {
                DelayGetFunctionInFunc = true;
            }
        }
        /// <summary>
        /// 自动检测是否是函数内部自身的内容修改过,做快速的判断
        /// </summary>
        public void AutoChkIsComputeChangeInFunction()
        {
            if (Oldlineinfunc >= 0)
            {
                if (Oldlineinfunc != newline)
                {
                    if (Math.Abs(Oldlineinfunc - newline) == 1)
                    {
                        if (oldLineInFunc != -1)
                        {
                            // Line text is compared with its CRLF removed, so the line ending does
                            // not affect the check.
                            var old = m_scintillaControl.Lines[Oldlineinfunc].Text.Replace("\r\n", "");
                            var newl = m_scintillaControl.Lines[newline].Text.Replace("\r\n", "");
                            if (!isChkhasModify4GetFunction(old))
                            {
                                if (isChkhasModify4GetFunction(newl))
                                {
                                    Oldlineinfunc = -1;
                                    m_hasChangeLine4GetFunction = true;
                                }
                                
                            }
                            else
                            {
                                Oldlineinfunc = -1;
                                m_hasChangeLine4GetFunction = true;
                            }
                            if (old.Trim() == "end" || newl.Trim() == "end")
                            {
                                Oldlineinfunc = -1;
                                m_hasChangeLine4GetFunction = true;
                            }
                        }
                        Oldlineinfunc = -1;
                    }
                    else
                    {
                        Oldlineinfunc = -1;
                        HasChangeLine4GetFunction = true;
                    }
                }

            }
        }
        /// <summary>
        /// 给函数体内的解析使用
        /// </summary>
        public void GetFunctionInFunc()
        {
            // Reparses the whole text into Cat and refills the dynamic keywords. If the caret is
            // inside a named function, it then parses just that function's lines from its start
            // line up to the caret line and adds what they declare.
            lock (MainForm.m_obj4LuaLock)
            {
                try
                {
                    var requireFname = new Dictionary<string, requireclass>();
                    Tools.GetRequireInfoFromContent(ref requireFname, ScintillaControltext, Path.GetDirectoryName(LuaFileName));//解析文件中依赖的上传文件
                    requireFname = Tools.ReviseGetRequireInfoFromContent(requireFname, ScintillaControltext);
                    // Only DyncKeyWords is cleared here. NewFuncKeyWords, filled by GetFunction,
                    // survives an in-function parse.
                    Strings.DyncKeyWords.Clear();
                    CategoryNew cat = Tools.ExtractFromLua(ScintillaControltext);//解析文件

                    Cat = cat;
                    ProcessAddFunctionFromCat(cat, null);
                    if (!string.IsNullOrEmpty(CurPosFuncName))
                    {
                        for (int j = 0; j < Cat.OwnedFunctions.Count; j++)
                        {
                            if (cat.OwnedFunctions[j].FuncName == CurPosFuncName)
                            {
                                StringBuilder sb = new StringBuilder();
                                // Splitting on "\n" leaves "\r" on each line, which is removed per
                                // line below. The array index is the same zero-based line number
                                // as FuncStartLine and Newline.
                                string[] strLines = Regex.Split(ScintillaControltext, "\n");
                                for (int i = cat.OwnedFunctions[j].FuncStartLine; i <= Newline; i++)
                                {
                                    string item = strLines[i].Replace("\t", @"    ").Replace("\r", @"").Trim().TrimStart().TrimEnd();
                                    if (string.IsNullOrEmpty(item))
                                    {
                                        continue;

                                    }
                                    else if (new Regex(C_PREFIX_MORPHOLOGY, RegexOptions.IgnoreCase).Match(item).Success)
                                    {
                                        continue;
                                    }
                                    sb.Append(item + "\r\n");
                                }
                                CategoryNew cat_TempInFunc = Tools.ExtractFromLua(sb.ToString());
                                if (cat_TempInFunc == null)
                                {
                                    break;
                                }
                                // The fragment's own function list is cleared, so only its other
                                // entries are added to the keywords.
                                cat_TempInFunc.OwnedFunctions.Clear();
                                ProcessAddFunctionFromCat(cat_TempInFunc, null);

                                // When several functions share the current name, only the first
                                // one in the list is used.
                                break;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Parse errors are logged and swallowed, and the keyword refresh and progress
                    // reset below are still posted.
                    log.Info("解析异常!不影响使用！" + ex.Message);
                }
            }
            // The UI update is posted after the lock is released, so the UI thread never waits on
            // the parse lock. If the editor has closed meanwhile, nothing is posted.
            try
            {
                if (this.IsHandleCreated)
                    this.BeginInvoke(new AutoCompAddNewAddDyncFuncKeyWordsDelegate(AutoCompAddNewAddDyncFuncKeyWords));
                if (this.IsHandleCreated)
                    this.BeginInvoke(new showprocessDelegate(showprocess), 100);
            }
            catch (InvalidOperationException)
            {
            }
        }
        public void AutoCompAddNewAddDyncFuncKeyWords()
        {
            // Cleared before the rebuild, so a rebuild that throws does not hold the refreshes
            // back for good.
            DelayGetFunctionInFunc = false;
            try
            {
                autoComplementList.AddDyncFuncKeyWords();
            }
            catch
            {
                
            }
        }
        /// <summary>
        /// Runs on its own thread and polls every 200 ms. The caret check is posted to the UI
        /// thread, while a requested full parse runs here synchronously.
        /// </summary>
        private void CheckFunctionLoop()
        {
            while (true)
            {
               
                if (this.IsDisposed || this.Disposing)
                {
                    return;
                }
                if (this.IsHandleCreated && !string.IsNullOrEmpty(ScintillaControltext))
                {
                    if (oldline >= 0)
                    {
                        try
                        {
                            // Any exception from posting is discarded, for example when the handle
                            // goes away between the check and the post.
                            this.BeginInvoke(new AutoChkIsComputeChangeDelegate(AutoChkIsComputeChange));
                        }
                        catch
                        {

                        }
                    }
                }
                if (m_hasModify4GetFunction)
                {
                    if (this.IsHandleCreated && !string.IsNullOrEmpty(ScintillaControltext))
                    {
                        if (IsInitialLuaText || string.IsNullOrEmpty(CurPosFuncName))
                        {
                            // The request is cleared before the parse starts, so a request raised
                            // while GetFunction runs stays set and triggers another pass.
                            m_hasModify4GetFunction = !m_hasModify4GetFunction;
                            GetFunction();

                        }
                    }
                }
                Thread.Sleep(200);
            }

        }
        public void AutoCompAddNewAddFuncKeyWords()
        {
            try
            {
                autoComplementList.AddNewAddFuncKeyWords();
            }
            catch
            {
            }
        }
        public void AutoChkIsComputeChange()
        {
            // Runs on the UI thread, reading the caret line from the control.
            if (oldline >= 0)
            {
                newline = m_scintillaControl.NativeInterface.LineFromPosition(m_scintillaControl.NativeInterface.GetCurrentPos());
                if (Newline != newline)
                {
                    Newline = newline;
                }
                // Once the caret leaves the recorded line, the pending check ends and a full parse
                // is requested. While the caret stays on that line, the check repeats on every 200
                // ms pass.
                if (oldline != newline)
                {
                    oldline = -1;
                    m_hasModify4GetFunction = true;
                }

            }
        }
        /// <summary>
        /// Can be called from any thread. The value is posted to the UI thread and dropped if the
        /// handle does not exist yet.
        /// </summary>
        public void showprocessPercent(int percent)
        {
            if (this.IsHandleCreated)
                this.BeginInvoke(new showprocessDelegate(showprocess), percent);
        }
        /// <summary>
        /// Takes a boxed int percentage. A value of 100 hides the bar and clears its tooltip, yet
        /// the value is still set to 100 afterwards. A value of 35 switches the bar to
        /// right-to-left layout, and every other value switches it back.
        /// </summary>
        private void showprocess(object obj)
        {
            StrategyStudio.MainForms.MainForm.Instance.loadStateProcess.ToolTipText = "正在自动更新智能感知，请稍后...";
            if (!StrategyStudio.MainForms.MainForm.Instance.loadStateProcess.Visible)
            {
                StrategyStudio.MainForms.MainForm.Instance.loadStateProcess.Visible = true;
            }
            if ((int)obj == 100)
            {
                StrategyStudio.MainForms.MainForm.Instance.loadStateProcess.ToolTipText = "";
                StrategyStudio.MainForms.MainForm.Instance.loadStateProcess.Visible = false;
            }
            if ((int)obj == 35)
            {
                StrategyStudio.MainForms.MainForm.Instance.loadStateProcess.RightToLeft = RightToLeft.Yes;
                StrategyStudio.MainForms.MainForm.Instance.loadStateProcess.RightToLeftLayout = true;
            }
            else
            {
                StrategyStudio.MainForms.MainForm.Instance.loadStateProcess.RightToLeft = RightToLeft.No;
                StrategyStudio.MainForms.MainForm.Instance.loadStateProcess.RightToLeftLayout = false;
            }
            StrategyStudio.MainForms.MainForm.Instance.loadStateProcess.Value = (int)obj;

        }
        /// <summary>
        /// 获取函数
        /// </summary>
        public void GetFunction()
        {
            // Full parse: the whole text goes into Cat, then every required file found on disk is
            // parsed and added together with its require entry. Progress is reported at 10, 20, 40
            // and 70, then rises toward 90, and 100 is posted at the end.
            lock (MainForm.m_obj4LuaLock)
            {
                try
                {//可能会被关闭造成异常
                    showprocessPercent(10);

                    var requireFname = new Dictionary<string, requireclass>();
                    Tools.GetRequireInfoFromContent(ref requireFname, ScintillaControltext,
                        Path.GetDirectoryName(LuaFileName));//解析文件中依赖的上传文件
                    showprocessPercent(20);
                    requireFname = Tools.ReviseGetRequireInfoFromContent(requireFname, ScintillaControltext);
                    // Both keyword sets are emptied, because a full parse rebuilds everything the
                    // completion list knows.
                    Strings.NewFuncKeyWords.Clear();
                    Strings.DyncKeyWords.Clear();
                    CategoryNew cat = Tools.ExtractFromLua(ScintillaControltext);//解析文件
                    Cat = cat;
                    showprocessPercent(40);
                    ProcessAddFunctionFromCat(cat, null);
                    showprocessPercent(70);
                    string using_fname = string.Empty;
                    int addPersent__ = 0;//用于进度条
                    {
                        foreach (var item in requireFname)
                        {
                            var value = item.Value;
                            using_fname = value.luafname;
                            // Require entries whose file does not exist are skipped without any
                            // progress step.
                            if (File.Exists(using_fname))
                            {
                                cat = Tools.ExtractFromLua(Tools.GetTxtFileContent(using_fname));
                                if (cat != null)
                                {
                                    ProcessAddFunctionFromCat(cat, value);
                                }
                                // The step is 20 divided by the number of require entries in
                                // integer arithmetic. With 3 entries, 20/3 = 6, giving 76, 82 and
                                // 88. With more than 20 entries the step is 0 and the bar stays at
                                // 70. The counter advances only for files that exist.
                                int p_i = 70 + ((20 / requireFname.Count) * (addPersent__ + 1));
                                showprocessPercent(p_i);
                                addPersent__++;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Parse errors, including those raised when the editor closes during a parse,
                    // are logged and swallowed so the loop keeps running.
                    log.Info("解析异常!不影响使用！" + ex.Message);
                }
                // Both UI updates are posted inside the lock, and BeginInvoke does not wait. If
                // the handle is gone (the editor closed, also while it is posted) nothing is posted,
                // and the progress bar stays as it was.
                try
                {
                    if (this.IsHandleCreated)
                        this.BeginInvoke(new AutoCompAddNewAddFuncKeyWordsDelegate(AutoCompAddNewAddFuncKeyWords));
                    if (this.IsHandleCreated)
                        this.BeginInvoke(new showprocessDelegate(showprocess), 100);
                }
                catch (InvalidOperationException)
                {
                }
            }

        }
        private string[] m_splitString = { " ", "\r\n" };
        private Queue<Lua> m_ToDisposedLuaQueue = new Queue<Lua>();//等待销毁的lua虚拟机


        private DateTime m_LastStopTime = DateTime.MinValue;
        private DateTime m_LastRunTime = DateTime.MinValue;
    }
}
