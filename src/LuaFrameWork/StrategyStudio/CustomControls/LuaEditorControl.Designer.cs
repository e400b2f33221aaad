using System;
using System.Windows.Forms;
namespace StrategyStudio.CustomControls
{
    partial class LuaEditorControl: DesignView.CustomControls.BaseControl
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.luaContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiCut = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.GotoDefineMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_rxrun = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFindAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiFind = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFindNext = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiReplace = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.ExpandRequireLuaFile = new System.Windows.Forms.ToolStripMenuItem();
            this.ExpandAllRequireLuaFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.foldMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.foldAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unfoldAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.utf8save = new System.Windows.Forms.ToolStripMenuItem();
            this.addwatch = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbfxrun = new System.Windows.Forms.ToolStripMenuItem();
            this.FindAllReferenceMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.subToolStrip_Lua = new System.Windows.Forms.ToolStrip();
            this.tsbtnCut_Lua = new System.Windows.Forms.ToolStripButton();
            this.tsbtnCopy_Lua = new System.Windows.Forms.ToolStripButton();
            this.tsbtnPaste_Lua = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4_Lua = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnFind_Lua = new System.Windows.Forms.ToolStripButton();
            this.tsbtnFindNext_Lua = new System.Windows.Forms.ToolStripButton();
            this.tsbtnReplace_Lua = new System.Windows.Forms.ToolStripButton();
            this.tsbLocPrev = new System.Windows.Forms.ToolStripButton();
            this.tsbLocNext = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5_Lua = new System.Windows.Forms.ToolStripSeparator();
            this.tsbEditorConfig_Lua = new System.Windows.Forms.ToolStripButton();
            this.tsbtnSelectAll_Lua = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3_Lua = new System.Windows.Forms.ToolStripSeparator();
            this.debugrun = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbParseLua = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbGotoDefine = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnToLeft = new System.Windows.Forms.ToolStripButton();
            this.btnToRight = new System.Windows.Forms.ToolStripButton();
            this.comment = new System.Windows.Forms.ToolStripMenuItem();
            this.uncomment = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.btnGoToLine = new System.Windows.Forms.ToolStripButton();
            this.tsbDeleteLine = new System.Windows.Forms.ToolStripButton();
            this.btnDeleteEmptyLine = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.ZoomIn = new System.Windows.Forms.ToolStripButton();
            this.ZoomOut = new System.Windows.Forms.ToolStripButton();
            this.zoom = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.printView = new System.Windows.Forms.ToolStripButton();
            this.print = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.run = new System.Windows.Forms.ToolStripMenuItem();
            this.stop = new System.Windows.Forms.ToolStripMenuItem();
            this.stepinto = new System.Windows.Forms.ToolStripMenuItem();
            this.stepover = new System.Windows.Forms.ToolStripMenuItem();
            this.stepout = new System.Windows.Forms.ToolStripMenuItem();
            this.lblFind = new System.Windows.Forms.ToolStripLabel();
            this.txtFind = new System.Windows.Forms.ToolStripTextBox();
            this.btnNext = new System.Windows.Forms.ToolStripButton();
            this.brnPrevious = new System.Windows.Forms.ToolStripButton();
            this.tsbSetFont_Lua = new System.Windows.Forms.ToolStripButton();
            this.btnHighlightAll = new System.Windows.Forms.ToolStripButton();
            this.btnClearHighlights = new System.Windows.Forms.ToolStripButton();
            this.m_scintillaControl = new ScintillaNet.Scintilla();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.panel1 = new System.Windows.Forms.Panel();
            this.luaContextMenuStrip.SuspendLayout();
            this.subToolStrip_Lua.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_scintillaControl)).BeginInit();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // luaContextMenuStrip
            // 
            this.luaContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiCut,
            this.tsmiCopy,
            this.tsmiPaste,
            this.tsmiSelectAll,
            this.toolStripSeparator1,
            this.GotoDefineMenuItem1,
            this.FindAllReferenceMenuItem,
            this.tsmi_rxrun,
            this.tsmiFindAll,
            this.toolStripSeparator9,
            this.tsmiFind,
            this.tsmiFindNext,
            this.tsmiReplace,
            this.toolStripSeparator2,
            this.ExpandRequireLuaFile,
            this.ExpandAllRequireLuaFile,
            this.tsbFolder,
            this.toolStripSeparator8,
            this.utf8save,
            this.addwatch});
            this.luaContextMenuStrip.Name = "luaContextMenuStrip";
            this.luaContextMenuStrip.Size = new System.Drawing.Size(251, 358);
            // 
            // tsmiCut
            // 
            this.tsmiCut.Name = "tsmiCut";
            this.tsmiCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.tsmiCut.Size = new System.Drawing.Size(250, 22);
            this.tsmiCut.Image = global::StrategyStudio.Properties.Resources.code_cut;
            this.tsmiCut.Text = "剪切";
            this.tsmiCut.Click += new System.EventHandler(this.tsmiCut_Click);
            // 
            // tsmiCopy
            // 
            this.tsmiCopy.Name = "tsmiCopy";
            this.tsmiCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.tsmiCopy.Size = new System.Drawing.Size(250, 22);
            this.tsmiCopy.Image = global::StrategyStudio.Properties.Resources.code_copy1;
            this.tsmiCopy.Text = "复制";
            this.tsmiCopy.Click += new System.EventHandler(this.tsmiCopy_Click);
            // 
            // tsmiPaste
            // 
            this.tsmiPaste.Name = "tsmiPaste";
            this.tsmiPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.tsmiPaste.Size = new System.Drawing.Size(250, 22);
            this.tsmiPaste.Image = global::StrategyStudio.Properties.Resources.code_parse1;
            this.tsmiPaste.Text = "粘贴";
            this.tsmiPaste.Click += new System.EventHandler(this.tsmiPaste_Click);
            // 
            // tsmiSelectAll
            // 
            this.tsmiSelectAll.Name = "tsmiSelectAll";
            this.tsmiSelectAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.tsmiSelectAll.Size = new System.Drawing.Size(250, 22);
            this.tsmiSelectAll.Image = global::StrategyStudio.Properties.Resources.code_SelectAll2;
            this.tsmiSelectAll.Text = "全选";
            this.tsmiSelectAll.Click += new System.EventHandler(this.tsmiSelectAll_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(247, 6);
            // 
            // GotoDefineMenuItem1
            // 
            this.GotoDefineMenuItem1.Name = "GotoDefineMenuItem1";
            this.GotoDefineMenuItem1.ShortcutKeyDisplayString = "F8";
            this.GotoDefineMenuItem1.Size = new System.Drawing.Size(250, 22);
            this.GotoDefineMenuItem1.Image = global::StrategyStudio.Properties.Resources.gotodefine;
            this.GotoDefineMenuItem1.Text = "转到定义";
            this.GotoDefineMenuItem1.Click += new System.EventHandler(this.GotoDefineMenuItem1_Click);
            // 
            // tsmi_rxrun
            // 
            this.tsmi_rxrun.Name = "tsmi_rxrun";
            this.tsmi_rxrun.ShortcutKeys = System.Windows.Forms.Keys.F9;
            this.tsmi_rxrun.Size = new System.Drawing.Size(250, 22);
            this.tsmi_rxrun.Image = global::StrategyStudio.Properties.Resources.fxrun;
            this.tsmi_rxrun.Text = "函数调试器";
            this.tsmi_rxrun.Click += new System.EventHandler(this.tsbfxrun_Click);
            // 
            // tsmiFindAll
            // 
            this.tsmiFindAll.Name = "tsmiFindAll";
            this.tsmiFindAll.Size = new System.Drawing.Size(250, 22);
            this.tsmiFindAll.Text = "文件内查找";
            this.tsmiFindAll.Click += new System.EventHandler(this.tsmiFindAll_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(247, 6);
            // 
            // tsmiFind
            // 
            this.tsmiFind.Name = "tsmiFind";
            this.tsmiFind.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
            this.tsmiFind.Size = new System.Drawing.Size(250, 22);
            this.tsmiFind.Image = global::StrategyStudio.Properties.Resources.code_find;
            this.tsmiReplace.Image = global::StrategyStudio.Properties.Resources.code_replace;
            this.tsmiFind.Text = "查找";
            this.tsmiFind.Click += new System.EventHandler(this.tsmiFind_Click);
            // 
            // tsmiFindNext
            // 
            this.tsmiFindNext.Name = "tsmiFindNext";   
            this.tsmiFindNext.ShortcutKeyDisplayString = "F3";
            this.tsmiFindNext.Size = new System.Drawing.Size(250, 22);
            this.tsmiFindNext.Image = global::StrategyStudio.Properties.Resources.code_findNext1;
            this.tsmiFindNext.Text = "查找下一个";
            this.tsmiFindNext.Click += new System.EventHandler(this.tsmiFindNext_Click);
            // 
            // tsmiReplace
            // 
            this.tsmiReplace.Name = "tsmiReplace";
            this.tsmiReplace.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.H)));
            this.tsmiReplace.Size = new System.Drawing.Size(250, 22);
            this.tsmiReplace.Text = "替换";
            this.tsmiReplace.Click += new System.EventHandler(this.tsmiReplace_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(247, 6);
            // 
            // ExpandRequireLuaFile
            // 
            this.ExpandRequireLuaFile.Name = "ExpandRequireLuaFile";
            this.ExpandRequireLuaFile.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.ExpandRequireLuaFile.Size = new System.Drawing.Size(250, 22);
            this.ExpandRequireLuaFile.Text = "展开Require";
            this.ExpandRequireLuaFile.Click += new System.EventHandler(this.ExpandRequireLuaFile_Click);
            // 
            // ExpandAllRequireLuaFile
            // 
            this.ExpandAllRequireLuaFile.Name = "ExpandAllRequireLuaFile";
            this.ExpandAllRequireLuaFile.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.O)));
            this.ExpandAllRequireLuaFile.Size = new System.Drawing.Size(250, 22);
            this.ExpandAllRequireLuaFile.Text = "展开所有Require";
            this.ExpandAllRequireLuaFile.Click += new System.EventHandler(this.ExpandAllRequireLuaFile_Click);
            // 
            // tsbFolder
            // 
            this.tsbFolder.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.foldMenuItem,
            this.foldAllMenuItem,
            this.unfoldAllMenuItem});
            this.tsbFolder.Name = "tsbFolder";
            this.tsbFolder.Size = new System.Drawing.Size(250, 22);
            this.tsbFolder.Text = "大纲显示";
            // 
            // foldMenuItem
            // 
            this.foldMenuItem.Name = "foldMenuItem";
            this.foldMenuItem.Size = new System.Drawing.Size(160, 22);
            this.foldMenuItem.Text = "折叠到定义";
            this.foldMenuItem.Click += new System.EventHandler(this.foldMenuItem_Click);
            // 
            // foldAllMenuItem
            // 
            this.foldAllMenuItem.Name = "foldAllMenuItem";
            this.foldAllMenuItem.Size = new System.Drawing.Size(160, 22);
            this.foldAllMenuItem.Text = "切换到大纲显示";
            this.foldAllMenuItem.Click += new System.EventHandler(this.foldAllMenuItem_Click);
            // 
            // unfoldAllMenuItem
            // 
            this.unfoldAllMenuItem.Name = "unfoldAllMenuItem";
            this.unfoldAllMenuItem.Size = new System.Drawing.Size(160, 22);
            this.unfoldAllMenuItem.Text = "取消大纲显示";
            this.unfoldAllMenuItem.Click += new System.EventHandler(this.unfoldAllMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(247, 6);
            // 
            // utf8save
            // 
            this.utf8save.Name = "utf8save";
            this.utf8save.Size = new System.Drawing.Size(250, 22);
            this.utf8save.Text = "保存为Utf-8格式";
            this.utf8save.Click += new System.EventHandler(this.utf_8_save_Click);
            // 
            // addwatch
            // 
            this.addwatch.Enabled = false;
            this.addwatch.Name = "addwatch";
            this.addwatch.Size = new System.Drawing.Size(250, 22);
            this.addwatch.Text = "添加全局变量监视";
            this.addwatch.Click += new System.EventHandler(this.addwatch_Click);
            // 
            // tsbfxrun
            // 
            this.tsbfxrun.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbfxrun.Image = global::StrategyStudio.Properties.Resources.fxrun;
            this.tsbfxrun.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbfxrun.Name = "tsbfxrun";
            this.tsbfxrun.ShortcutKeys = System.Windows.Forms.Keys.F9;
            this.tsbfxrun.Size = new System.Drawing.Size(79, 20);
            this.tsbfxrun.Text = "函数调试器";
            this.tsbfxrun.ToolTipText = "函数调试器(F9)";
            this.tsbfxrun.Click += new System.EventHandler(this.tsbfxrun_Click);
            // 
            // FindAllReferenceMenuItem
            // 
            this.FindAllReferenceMenuItem.Name = "FindAllReferenceMenuItem";
            this.FindAllReferenceMenuItem.Size = new System.Drawing.Size(169, 22);
            this.FindAllReferenceMenuItem.Text = "查找所有引用";
            this.FindAllReferenceMenuItem.Click += new System.EventHandler(this.FindAllReferenceMenuItem_Click);
            // 
            // subToolStrip_Lua
            // 
            this.subToolStrip_Lua.BackgroundImage = global::StrategyStudio.Properties.Resources.hometoolsback;
            this.subToolStrip_Lua.Dock = System.Windows.Forms.DockStyle.Left;
            this.subToolStrip_Lua.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnCut_Lua,
            this.tsbtnCopy_Lua,
            this.tsbtnPaste_Lua,
            this.toolStripSeparator4_Lua,
            this.tsbtnFind_Lua,
            this.tsbtnFindNext_Lua,
            this.tsbtnReplace_Lua,
            this.tsbLocPrev,
            this.tsbLocNext,
            this.toolStripSeparator5_Lua,
            this.tsbEditorConfig_Lua,
            this.tsbtnSelectAll_Lua,
            this.toolStripSeparator3_Lua,
            this.debugrun,
            this.tsbParseLua,
            this.tsbGotoDefine,
            this.tsbfxrun,
            this.toolStripSeparator3,
            this.btnToLeft,
            this.btnToRight,
            this.comment,
            this.uncomment,
            this.toolStripSeparator4,
            this.btnGoToLine,
            this.tsbDeleteLine,
            this.btnDeleteEmptyLine,
            this.toolStripSeparator5,
            this.ZoomIn,
            this.ZoomOut,
            this.zoom,
            this.toolStripSeparator6,
            this.printView,
            this.print,
            this.toolStripSeparator7,
            this.run,
            this.stop,
            this.stepinto,
            this.stepover,
            this.stepout});
            this.subToolStrip_Lua.Location = new System.Drawing.Point(0, 0);
            this.subToolStrip_Lua.Name = "subToolStrip_Lua";
            this.subToolStrip_Lua.Size = new System.Drawing.Size(342, 25);
            this.subToolStrip_Lua.TabIndex = 17;
            this.subToolStrip_Lua.Text = "toolStrip1";
            // 
            // tsbtnCut_Lua
            // 
            this.tsbtnCut_Lua.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnCut_Lua.Enabled = false;
            this.tsbtnCut_Lua.Image = global::StrategyStudio.Properties.Resources.code_cut;
            this.tsbtnCut_Lua.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnCut_Lua.Name = "tsbtnCut_Lua";
            this.tsbtnCut_Lua.Size = new System.Drawing.Size(23, 20);
            this.tsbtnCut_Lua.Text = "剪切(Ctrl+X)";
            this.tsbtnCut_Lua.Click += new System.EventHandler(this.tsmiCut_Click);
            // 
            // tsbtnCopy_Lua
            // 
            this.tsbtnCopy_Lua.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnCopy_Lua.Enabled = false;
            this.tsbtnCopy_Lua.Image = global::StrategyStudio.Properties.Resources.code_copy1;
            this.tsbtnCopy_Lua.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnCopy_Lua.Name = "tsbtnCopy_Lua";
            this.tsbtnCopy_Lua.Size = new System.Drawing.Size(23, 20);
            this.tsbtnCopy_Lua.Text = "复制(Ctrl+C)";
            this.tsbtnCopy_Lua.Click += new System.EventHandler(this.tsbtnCopy_Lua_Click);
            // 
            // tsbtnPaste_Lua
            // 
            this.tsbtnPaste_Lua.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnPaste_Lua.Enabled = false;
            this.tsbtnPaste_Lua.Image = global::StrategyStudio.Properties.Resources.code_parse1;
            this.tsbtnPaste_Lua.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnPaste_Lua.Name = "tsbtnPaste_Lua";
            this.tsbtnPaste_Lua.Size = new System.Drawing.Size(23, 20);
            this.tsbtnPaste_Lua.Text = "粘贴(Ctrl+V)";
            this.tsbtnPaste_Lua.Click += new System.EventHandler(this.tsbtnPaste_Lua_Click);
            // 
            // toolStripSeparator4_Lua
            // 
            this.toolStripSeparator4_Lua.Name = "toolStripSeparator4_Lua";
            this.toolStripSeparator4_Lua.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbtnFind_Lua
            // 
            this.tsbtnFind_Lua.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnFind_Lua.Image = global::StrategyStudio.Properties.Resources.code_find;
            this.tsbtnFind_Lua.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnFind_Lua.Name = "tsbtnFind_Lua";
            this.tsbtnFind_Lua.Size = new System.Drawing.Size(23, 20);
            this.tsbtnFind_Lua.Text = "查找(Ctrl+F)";
            this.tsbtnFind_Lua.Click += new System.EventHandler(this.tsmiFind_Click);
            // 
            // tsbtnFindNext_Lua
            // 
            this.tsbtnFindNext_Lua.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnFindNext_Lua.Image = global::StrategyStudio.Properties.Resources.code_findNext1;
            this.tsbtnFindNext_Lua.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnFindNext_Lua.Name = "tsbtnFindNext_Lua";
            this.tsbtnFindNext_Lua.Size = new System.Drawing.Size(23, 20);
            this.tsbtnFindNext_Lua.Text = "查找下一个(F3)";
            this.tsbtnFindNext_Lua.Click += new System.EventHandler(this.tsmiFindNext_Click);
            // 
            // tsbtnReplace_Lua
            // 
            this.tsbtnReplace_Lua.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnReplace_Lua.Image = global::StrategyStudio.Properties.Resources.code_replace;
            this.tsbtnReplace_Lua.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnReplace_Lua.Name = "tsbtnReplace_Lua";
            this.tsbtnReplace_Lua.Size = new System.Drawing.Size(23, 20);
            this.tsbtnReplace_Lua.Text = "替换(Ctrl+H)";
            this.tsbtnReplace_Lua.Click += new System.EventHandler(this.tsmiReplace_Click);
            // 
            // tsbLocPrev
            // 
            this.tsbLocPrev.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbLocPrev.Image = global::StrategyStudio.Properties.Resources.LocPrev;
            this.tsbLocPrev.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbLocPrev.Name = "tsbLocPrev";
            this.tsbLocPrev.Size = new System.Drawing.Size(23, 20);
            this.tsbLocPrev.Text = "向前定位 (Ctrl+ -)";
            this.tsbLocPrev.Click += new System.EventHandler(this.tsbLocPrev_Click);
            // 
            // tsbLocNext
            // 
            this.tsbLocNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbLocNext.Image = global::StrategyStudio.Properties.Resources.LocNext;
            this.tsbLocNext.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbLocNext.Name = "tsbLocNext";
            this.tsbLocNext.Size = new System.Drawing.Size(23, 20);
            this.tsbLocNext.Text = "向后定位 (Ctrl+Shift+ -)";
            this.tsbLocNext.Click += new System.EventHandler(this.tsbLocNext_Click);
            // 
            // toolStripSeparator5_Lua
            // 
            this.toolStripSeparator5_Lua.Name = "toolStripSeparator5_Lua";
            this.toolStripSeparator5_Lua.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbEditorConfig_Lua
            // 
            this.tsbEditorConfig_Lua.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbEditorConfig_Lua.Image = global::StrategyStudio.Properties.Resources.setup;
            this.tsbEditorConfig_Lua.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbEditorConfig_Lua.Name = "tsbEditorConfig_Lua";
            this.tsbEditorConfig_Lua.Size = new System.Drawing.Size(23, 20);
            this.tsbEditorConfig_Lua.Text = "编辑器设置";
            this.tsbEditorConfig_Lua.Click += new System.EventHandler(this.tsbEditorConfig_Click);
            // 
            // tsbtnSelectAll_Lua
            // 
            this.tsbtnSelectAll_Lua.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbtnSelectAll_Lua.Image = global::StrategyStudio.Properties.Resources.code_SelectAll1;
            this.tsbtnSelectAll_Lua.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnSelectAll_Lua.Name = "tsbtnSelectAll_Lua";
            this.tsbtnSelectAll_Lua.Size = new System.Drawing.Size(23, 20);
            this.tsbtnSelectAll_Lua.Text = "全选(Ctrl+A)";
            this.tsbtnSelectAll_Lua.Visible = false;
            this.tsbtnSelectAll_Lua.Click += new System.EventHandler(this.tsbtnSelectAll_Lua_Click);
            // 
            // toolStripSeparator3_Lua
            // 
            this.toolStripSeparator3_Lua.Name = "toolStripSeparator3_Lua";
            this.toolStripSeparator3_Lua.Size = new System.Drawing.Size(6, 25);
            // 
            // debugrun
            // 
            this.debugrun.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.debugrun.Image = global::StrategyStudio.Properties.Resources.function;
            this.debugrun.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.debugrun.Name = "debugrun";
            this.debugrun.ShortcutKeys = System.Windows.Forms.Keys.F4;
            this.debugrun.Size = new System.Drawing.Size(23, 20);
            this.debugrun.ToolTipText = "增加函数(F4)";
            this.debugrun.Click += new System.EventHandler(this.debugrun_Click);
            // 
            // tsbParseLua
            // 
            this.tsbParseLua.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbParseLua.Image = global::StrategyStudio.Properties.Resources.luaanalysis;
            this.tsbParseLua.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbParseLua.Name = "tsbParseLua";
            this.tsbParseLua.ShortcutKeys = System.Windows.Forms.Keys.F7;
            this.tsbParseLua.Size = new System.Drawing.Size(23, 20);
            this.tsbParseLua.Text = "解析Lua";
            this.tsbParseLua.ToolTipText = "解析Lua(F7) 需进入“编辑器设置”，打开“显示Lua结构视图和Ast语法树”功能";
            this.tsbParseLua.Click += new System.EventHandler(this.tsbParseLua_Click);
            // 
            // tsbGotoDefine
            // 
            this.tsbGotoDefine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbGotoDefine.Image = global::StrategyStudio.Properties.Resources.gotodefine;
            this.tsbGotoDefine.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbGotoDefine.Name = "tsbGotoDefine";
            this.tsbGotoDefine.ShortcutKeys = System.Windows.Forms.Keys.F8;
            this.tsbGotoDefine.Size = new System.Drawing.Size(23, 20);
            this.tsbGotoDefine.Text = "转到定义";
            this.tsbGotoDefine.ToolTipText = "转到定义(F8)";
            this.tsbGotoDefine.Click += new System.EventHandler(this.GotoDefineMenuItem1_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 6);
            // 
            // btnToLeft
            // 
            this.btnToLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnToLeft.Image = global::StrategyStudio.Properties.Resources.code_toLeft;
            this.btnToLeft.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnToLeft.Name = "btnToLeft";
            this.btnToLeft.Size = new System.Drawing.Size(23, 20);
            this.btnToLeft.Text = "向左缩进(选中状态）(Shift+Tab)";
            this.btnToLeft.Click += new System.EventHandler(this.btnToLeft_Click);
            // 
            // btnToRight
            // 
            this.btnToRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnToRight.Image = global::StrategyStudio.Properties.Resources.code_toRight;
            this.btnToRight.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnToRight.Name = "btnToRight";
            this.btnToRight.Size = new System.Drawing.Size(23, 20);
            this.btnToRight.Text = "向右缩进(Tab)";
            this.btnToRight.Click += new System.EventHandler(this.btnToRight_Click);
            // 
            // comment
            // 
            this.comment.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.comment.Image = global::StrategyStudio.Properties.Resources.Comment;
            this.comment.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.comment.Name = "comment";
            this.comment.Size = new System.Drawing.Size(23, 20);
            this.comment.ToolTipText = "注释选中行(Ctrl+Q)";
            this.comment.Click += new System.EventHandler(this.comment_Click);
            // 
            // uncomment
            // 
            this.uncomment.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.uncomment.Image = global::StrategyStudio.Properties.Resources.Uncomment;
            this.uncomment.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.uncomment.Name = "uncomment";
            this.uncomment.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E)));
            this.uncomment.Size = new System.Drawing.Size(23, 20);
            this.uncomment.ToolTipText = "取消对选中行的注释(Ctrl+E)";
            this.uncomment.Click += new System.EventHandler(this.uncomment_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 6);
            // 
            // btnGoToLine
            // 
            this.btnGoToLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnGoToLine.Image = global::StrategyStudio.Properties.Resources.code_toLine1;
            this.btnGoToLine.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnGoToLine.Name = "btnGoToLine";
            this.btnGoToLine.Size = new System.Drawing.Size(23, 20);
            this.btnGoToLine.Text = "转到行(Ctrl+G)";
            this.btnGoToLine.Click += new System.EventHandler(this.btnGoToLine_Click);
            // 
            // tsbDeleteLine
            // 
            this.tsbDeleteLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDeleteLine.Image = global::StrategyStudio.Properties.Resources.deleteLine;
            this.tsbDeleteLine.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDeleteLine.Name = "tsbDeleteLine";
            this.tsbDeleteLine.Size = new System.Drawing.Size(23, 20);
            this.tsbDeleteLine.Text = "删除行(Ctrl+L)";
            this.tsbDeleteLine.Click += new System.EventHandler(this.tsbDeleteLine_Click);
            // 
            // btnDeleteEmptyLine
            // 
            this.btnDeleteEmptyLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDeleteEmptyLine.Image = global::StrategyStudio.Properties.Resources.deleteEmptyLine;
            this.btnDeleteEmptyLine.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDeleteEmptyLine.Name = "btnDeleteEmptyLine";
            this.btnDeleteEmptyLine.Size = new System.Drawing.Size(23, 20);
            this.btnDeleteEmptyLine.Text = "删除空行";
            this.btnDeleteEmptyLine.Click += new System.EventHandler(this.btnDeleteEmptyLine_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 6);
            // 
            // ZoomIn
            // 
            this.ZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ZoomIn.Image = global::StrategyStudio.Properties.Resources.ZoomIn;
            this.ZoomIn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ZoomIn.Name = "ZoomIn";
            this.ZoomIn.Size = new System.Drawing.Size(23, 20);
            this.ZoomIn.Text = "放大";
            this.ZoomIn.Click += new System.EventHandler(this.ZoomIn_Click);
            // 
            // ZoomOut
            // 
            this.ZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ZoomOut.Image = global::StrategyStudio.Properties.Resources.ZoomOut;
            this.ZoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ZoomOut.Name = "ZoomOut";
            this.ZoomOut.Size = new System.Drawing.Size(23, 20);
            this.ZoomOut.Text = "缩小";
            this.ZoomOut.Click += new System.EventHandler(this.ZoomOut_Click);
            // 
            // zoom
            // 
            this.zoom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.zoom.Image = global::StrategyStudio.Properties.Resources.zoom;
            this.zoom.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.zoom.Name = "zoom";
            this.zoom.Size = new System.Drawing.Size(23, 20);
            this.zoom.Text = "默认尺寸";
            this.zoom.Click += new System.EventHandler(this.zoom_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 6);
            // 
            // printView
            // 
            this.printView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.printView.Image = global::StrategyStudio.Properties.Resources.printView;
            this.printView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.printView.Name = "printView";
            this.printView.Size = new System.Drawing.Size(23, 20);
            this.printView.Text = "打印预览";
            this.printView.Click += new System.EventHandler(this.printView_Click);
            // 
            // print
            // 
            this.print.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.print.Image = global::StrategyStudio.Properties.Resources.print;
            this.print.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.print.Name = "print";
            this.print.Size = new System.Drawing.Size(23, 20);
            this.print.Text = "打印";
            this.print.Click += new System.EventHandler(this.print_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 6);
            // 
            // run
            // 
            this.run.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.run.Image = global::StrategyStudio.Properties.Resources.run;
            this.run.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.run.Name = "run";
            this.run.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.run.Size = new System.Drawing.Size(23, 20);
            this.run.ToolTipText = "启动调试(F5)或直接运行到断点_LuaDebugger()";
            this.run.Click += new System.EventHandler(this.run_Click);
            // 
            // stop
            // 
            this.stop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.stop.Enabled = false;
            this.stop.Image = global::StrategyStudio.Properties.Resources.stop;
            this.stop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.stop.Name = "stop";
            this.stop.ShortcutKeys = System.Windows.Forms.Keys.F6;
            this.stop.Size = new System.Drawing.Size(23, 20);
            this.stop.ToolTipText = "停止(F6)";
            this.stop.Click += new System.EventHandler(this.stop_Click);
            // 
            // stepinto
            // 
            this.stepinto.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.stepinto.Enabled = false;
            this.stepinto.Image = global::StrategyStudio.Properties.Resources.stepinto;
            this.stepinto.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.stepinto.Name = "stepinto";
            this.stepinto.ShortcutKeys = System.Windows.Forms.Keys.F11;
            this.stepinto.Size = new System.Drawing.Size(23, 20);
            this.stepinto.ToolTipText = "单步(F11)";
            this.stepinto.Click += new System.EventHandler(this.stepinto_Click);
            // 
            // stepover
            // 
            this.stepover.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.stepover.Enabled = false;
            this.stepover.Image = global::StrategyStudio.Properties.Resources.stepover;
            this.stepover.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.stepover.Name = "stepover";
            this.stepover.ShortcutKeys = System.Windows.Forms.Keys.F10;
            this.stepover.Size = new System.Drawing.Size(23, 20);
            this.stepover.ToolTipText = "逐过程(F10)";
            this.stepover.Click += new System.EventHandler(this.stepover_Click);
            // 
            // stepout
            // 
            this.stepout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.stepout.Enabled = false;
            this.stepout.Image = global::StrategyStudio.Properties.Resources.stepout;
            this.stepout.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.stepout.Name = "stepout";
            this.stepout.ShortcutKeys = System.Windows.Forms.Keys.F12;
            this.stepout.Size = new System.Drawing.Size(23, 20);
            this.stepout.ToolTipText = "跳出(F12)";
            this.stepout.Click += new System.EventHandler(this.stepout_Click);
            // 
            // lblFind
            // 
            this.lblFind.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.lblFind.Image = global::StrategyStudio.Properties.Resources.code_find2;
            this.lblFind.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.lblFind.Name = "lblFind";
            this.lblFind.Size = new System.Drawing.Size(16, 16);
            this.lblFind.ToolTipText = "快速查找->";
            this.lblFind.Click += new System.EventHandler(this.lblFind_Click);
            // 
            // txtFind
            // 
            this.txtFind.AutoSize = false;
            this.txtFind.BackColor = System.Drawing.Color.DarkGray;
            this.txtFind.ForeColor = System.Drawing.Color.Green;
            this.txtFind.Name = "txtFind";
            this.txtFind.Size = new System.Drawing.Size(66, 25);
            this.txtFind.ToolTipText = "请输入查找关键字，支持Scintilla正则表达式";
            this.txtFind.TextChanged += new System.EventHandler(this.txtFind_TextChanged);
            // 
            // btnNext
            // 
            this.btnNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNext.Image = global::StrategyStudio.Properties.Resources.GoToNextMessage;
            this.btnNext.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(23, 20);
            this.btnNext.Text = "下一个";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // brnPrevious
            // 
            this.brnPrevious.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.brnPrevious.Image = global::StrategyStudio.Properties.Resources.GoToPreviousMessage;
            this.brnPrevious.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.brnPrevious.Name = "brnPrevious";
            this.brnPrevious.Size = new System.Drawing.Size(23, 20);
            this.brnPrevious.Text = "上一个";
            this.brnPrevious.Click += new System.EventHandler(this.brnPrevious_Click);
            // 
            // tsbSetFont_Lua
            // 
            this.tsbSetFont_Lua.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSetFont_Lua.Image = global::StrategyStudio.Properties.Resources.code_SelectAll1;
            this.tsbSetFont_Lua.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSetFont_Lua.Name = "tsbSetFont_Lua";
            this.tsbSetFont_Lua.Size = new System.Drawing.Size(23, 20);
            this.tsbSetFont_Lua.Text = "设置字体";
            this.tsbSetFont_Lua.ToolTipText = "设置字体";
            this.tsbSetFont_Lua.Click += new System.EventHandler(this.tsbSetFont_Click);
            // 
            // btnHighlightAll
            // 
            this.btnHighlightAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnHighlightAll.Image = global::StrategyStudio.Properties.Resources.LineColorHS;
            this.btnHighlightAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnHighlightAll.Name = "btnHighlightAll";
            this.btnHighlightAll.Size = new System.Drawing.Size(23, 20);
            this.btnHighlightAll.Text = "高亮显示全部搜索结果";
            this.btnHighlightAll.Click += new System.EventHandler(this.btnHighlightAll_Click);
            // 
            // btnClearHighlights
            // 
            this.btnClearHighlights.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnClearHighlights.Image = global::StrategyStudio.Properties.Resources.DeleteHS;
            this.btnClearHighlights.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClearHighlights.Name = "btnClearHighlights";
            this.btnClearHighlights.Size = new System.Drawing.Size(23, 20);
            this.btnClearHighlights.Text = "取消高亮显示";
            this.btnClearHighlights.Click += new System.EventHandler(this.btnClearHighlights_Click);
            // 
            // m_scintillaControl
            // 
            this.m_scintillaControl.CallTip.BackColor = System.Drawing.SystemColors.Window;
            this.m_scintillaControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_scintillaControl.Location = new System.Drawing.Point(0, 0);
            this.m_scintillaControl.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.m_scintillaControl.Name = "m_scintillaControl";
            this.m_scintillaControl.Printing.PageSettings.Landscape = true;
            this.m_scintillaControl.Selection.BackColor = System.Drawing.Color.Blue;
            this.m_scintillaControl.Selection.BackColorUnfocused = System.Drawing.Color.Blue;
            this.m_scintillaControl.Selection.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_scintillaControl.Selection.ForeColorUnfocused = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_scintillaControl.Size = new System.Drawing.Size(617, 292);
            this.m_scintillaControl.Styles.CallTip.BackColor = System.Drawing.SystemColors.Window;
            this.m_scintillaControl.TabIndex = 19;
            this.m_scintillaControl.UseBackColor = true;
            this.m_scintillaControl.UseFont = true;
            this.m_scintillaControl.Leave += new System.EventHandler(this.m_scintillaControl_Leave);
            this.m_scintillaControl.MouseClick += new System.Windows.Forms.MouseEventHandler(this.m_scintillaControl_MouseClick);
            this.m_scintillaControl.SelectionChanged += new System.EventHandler(scintillaControl_SelectionChanged);
            this.m_scintillaControl.KeyUp += new System.Windows.Forms.KeyEventHandler(this.m_scintillaControl_KeyUp);
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(panel1);
            toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(617, 292);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(617, 317);
            this.toolStripContainer1.TabIndex = 20;
            toolStripContainer1.Text = "toolStripContainer1";
            // 
            // panel1
            // 
            panel1.Controls.Add(this.m_scintillaControl);
            panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(617, 292);
            panel1.TabIndex = 20;
            // 
            // LuaEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(toolStripContainer1);
            this.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.Name = "LuaEditorControl";
            this.Size = new System.Drawing.Size(617, 317);
            this.TabText = "策略Lua编辑器";
            this.luaContextMenuStrip.ResumeLayout(false);
            this.subToolStrip_Lua.ResumeLayout(false);
            this.subToolStrip_Lua.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_scintillaControl)).EndInit();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
