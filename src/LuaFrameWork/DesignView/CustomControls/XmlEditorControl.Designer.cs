namespace DesignView.CustomControls
{
    partial class XmlEditorControl
    {
        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.scintilla = new ScintillaNet.Scintilla();
            this.xmlContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiCut = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLuaEditor = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiBgLuaEditor = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEscape = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbtnEscape = new System.Windows.Forms.ToolStripButton();
            this.tsbLuaEditor = new System.Windows.Forms.ToolStripButton();
            this.tsbBgLuaEditor = new System.Windows.Forms.ToolStripButton();
            this.tsbFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiFind = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFindNext = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiReplace = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiToXMLTreeView = new System.Windows.Forms.ToolStripMenuItem();
            this.foldMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.foldAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unfoldMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.subToolStrip = new System.Windows.Forms.ToolStrip();
            this.tsbtnCut = new System.Windows.Forms.ToolStripButton();
            this.tsbtnCopy = new System.Windows.Forms.ToolStripButton();
            this.tsbtnPaste = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnFind = new System.Windows.Forms.ToolStripButton();
            this.tsbtnFindNext = new System.Windows.Forms.ToolStripButton();
            this.tsbtnReplace = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbSetFont = new System.Windows.Forms.ToolStripButton();
            this.tsbtnSelectAll = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbCheck = new System.Windows.Forms.ToolStripButton();
            this.tsbReuse = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteLine = new System.Windows.Forms.ToolStripButton();
            this.comment = new System.Windows.Forms.ToolStripButton();
            this.uncomment = new System.Windows.Forms.ToolStripButton();
            this.zoomIn = new System.Windows.Forms.ToolStripButton();
            this.zoomOut = new System.Windows.Forms.ToolStripButton();
            this.zoom = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbErrorMessage = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.printView = new System.Windows.Forms.ToolStripButton();
            this.print = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.scintilla)).BeginInit();
            this.xmlContextMenuStrip.SuspendLayout();
            this.subToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // scintilla
            // 
            this.scintilla.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scintilla.Location = new System.Drawing.Point(0, 0);
            this.scintilla.Name = "scintilla";
            this.scintilla.Size = new System.Drawing.Size(1024, 768);
            this.scintilla.Styles.BraceBad.FontName = "Verdana";
            this.scintilla.Styles.BraceLight.FontName = "Verdana";
            this.scintilla.Styles.ControlChar.FontName = "Verdana";
            this.scintilla.Styles.Default.FontName = "Verdana";
            this.scintilla.Styles.IndentGuide.FontName = "Verdana";
            this.scintilla.Styles.LastPredefined.FontName = "Verdana";
            this.scintilla.Styles.LineNumber.FontName = "Verdana";
            this.scintilla.Styles.Max.FontName = "Verdana";
            this.scintilla.TabIndex = 16;
            this.scintilla.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.scintilla_KeyPress);
            this.scintilla.Leave += new System.EventHandler(this.scintilla_Leave);
            this.scintilla.MouseClick += new System.Windows.Forms.MouseEventHandler(this.scintilla_MouseClick_1);
            this.scintilla.KeyUp += new System.Windows.Forms.KeyEventHandler(this.scintilla_KeyUp);
            this.scintilla.KeyDown += new System.Windows.Forms.KeyEventHandler(this.scintilla_KeyDown);
            // 
            // xmlContextMenuStrip
            // 
            this.xmlContextMenuStrip.Dock = System.Windows.Forms.DockStyle.Left;
            this.xmlContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiCut,
            this.tsmiCopy,
            this.tsmiPaste,
            this.toolStripSeparator6,
            this.tsmiFind,
            this.tsmiFindNext,
            this.tsmiReplace,
            this.toolStripSeparator7,
            this.tsmiLuaEditor,
            this.tsmiSelectAll,
            this.tsmiEscape,
            this.tsmiToXMLTreeView,
            this.tsbFolder});
            this.xmlContextMenuStrip.Name = "contextMenuStrip1";
            this.xmlContextMenuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.xmlContextMenuStrip.Size = new System.Drawing.Size(175, 258);
            // 
            // tsmiCut
            // 
            this.tsmiCut.Enabled = false;
            this.tsmiCut.Image = StrategyStudio.Properties.Resources.code_cut;
            this.tsmiCut.Name = "tsmiCut";
            this.tsmiCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.tsmiCut.Size = new System.Drawing.Size(174, 22);
            this.tsmiCut.Text = "剪切";
            this.tsmiCut.Click += new System.EventHandler(this.tsmiCut_Click);
            // 
            // tsmiCopy
            // 
            this.tsmiCopy.Enabled = false;
            this.tsmiCopy.Image = StrategyStudio.Properties.Resources.code_copy1;
            this.tsmiCopy.Name = "tsmiCopy";
            this.tsmiCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.tsmiCopy.Size = new System.Drawing.Size(174, 22);
            this.tsmiCopy.Text = "复制";
            this.tsmiCopy.Click += new System.EventHandler(this.tsmiCopy_Click);
            // 
            // tsmiPaste
            // 
            this.tsmiPaste.Enabled = false;
            this.tsmiPaste.Image = StrategyStudio.Properties.Resources.code_parse1;
            this.tsmiPaste.Name = "tsmiPaste";
            this.tsmiPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.tsmiPaste.Size = new System.Drawing.Size(174, 22);
            this.tsmiPaste.Text = "粘贴";
            this.tsmiPaste.Click += new System.EventHandler(this.tsmiPaste_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(171, 6);
            // 
            // tsmiFind
            // 
            this.tsmiFind.Image = StrategyStudio.Properties.Resources.code_find;
            this.tsmiFind.Name = "tsmiFind";
            this.tsmiFind.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
            this.tsmiFind.Size = new System.Drawing.Size(174, 22);
            this.tsmiFind.Text = "查找";
            this.tsmiFind.Click += new System.EventHandler(this.tsmiFind_Click);
            // 
            // tsmiFindNext
            // 
            this.tsmiFindNext.Image = StrategyStudio.Properties.Resources.code_findNext1;
            this.tsmiFindNext.Name = "tsmiFindNext";
            this.tsmiFindNext.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.tsmiFindNext.Size = new System.Drawing.Size(174, 22);
            this.tsmiFindNext.Text = "查找下一个";
            this.tsmiFindNext.Click += new System.EventHandler(this.tsmiFindNext_Click);
            // 
            // tsmiReplace
            // 
            this.tsmiReplace.Image = StrategyStudio.Properties.Resources.code_replace;
            this.tsmiReplace.Name = "tsmiReplace";
            this.tsmiReplace.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.H)));
            this.tsmiReplace.Size = new System.Drawing.Size(174, 22);
            this.tsmiReplace.Text = "替换";
            this.tsmiReplace.Click += new System.EventHandler(this.tsmiReplace_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(171, 6);
            // 
            // tsmiLuaEditor
            // 
            this.tsmiLuaEditor.Enabled = true;
            this.tsmiLuaEditor.Image = StrategyStudio.Properties.Resources.editxmllua;
            this.tsmiLuaEditor.Name = "tsmiLuaEditor";
            this.tsmiLuaEditor.ShortcutKeys = System.Windows.Forms.Keys.F4;
            this.tsmiLuaEditor.Size = new System.Drawing.Size(174, 22);
            this.tsmiLuaEditor.Text = "编辑LuaScript";
            this.tsmiLuaEditor.Click += new System.EventHandler(this.tsbLuaEditor_Click);
            // 
            // tsmiBgLuaEditor
            // 
            this.tsmiBgLuaEditor.Enabled = true;
            this.tsmiBgLuaEditor.Image = StrategyStudio.Properties.Resources.editbgxmllua;
            this.tsmiBgLuaEditor.Name = "tsmiBgLuaEditor";
            this.tsmiBgLuaEditor.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.F4)));
            this.tsmiBgLuaEditor.Size = new System.Drawing.Size(174, 22);
            this.tsmiBgLuaEditor.Text = "编辑BgLuaScript";
            this.tsmiBgLuaEditor.Click += new System.EventHandler(this.tsbLuaEditor_Click);
            // 
            // tsmiSelectAll
            // 
            this.tsmiSelectAll.Enabled = false;
            this.tsmiSelectAll.Image = StrategyStudio.Properties.Resources.code_SelectAll2;
            this.tsmiSelectAll.Name = "tsmiSelectAll";
            this.tsmiSelectAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.tsmiSelectAll.Size = new System.Drawing.Size(174, 22);
            this.tsmiSelectAll.Text = "全选";
            this.tsmiSelectAll.Click += new System.EventHandler(this.tsmiSelectAll_Click);
            // 
            // tsmiEscape
            // 
            this.tsmiEscape.Enabled = false;
            this.tsmiEscape.Image = StrategyStudio.Properties.Resources.code_UnSelectAll;
            this.tsmiEscape.Name = "tsmiEscape";
            this.tsmiEscape.Size = new System.Drawing.Size(174, 22);
            this.tsmiEscape.Text = "取消选中";
            this.tsmiEscape.Click += new System.EventHandler(this.tsbtnEscape_Click);
            // 
            // tsmiToXMLTreeView
            // 
            this.tsmiToXMLTreeView.Name = "tsmiToXMLTreeView";
            this.tsmiToXMLTreeView.Size = new System.Drawing.Size(174, 22);
            this.tsmiToXMLTreeView.Text = "定位到XML节点树";
            this.tsmiToXMLTreeView.Click += new System.EventHandler(this.tsmiToXMLTreeView_Click);
            // 
            // tsbFolder
            // 
            this.tsbFolder.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.foldMenuItem,
            this.foldAllMenuItem,
            this.unfoldMenuItem});
            this.tsbFolder.Name = "tsbFolder";
            this.tsbFolder.Size = new System.Drawing.Size(229, 22);
            this.tsbFolder.Text = "大纲显示";
            // 
            // foldMenuItem
            // 
            this.foldMenuItem.Name = "foldMenuItem";
            this.foldMenuItem.Size = new System.Drawing.Size(174, 22);
            this.foldMenuItem.Text = "折叠定义";
            this.foldMenuItem.Click += new System.EventHandler(this.foldMenuItem_Click);
            // 
            // foldAllMenuItem
            // 
            this.foldAllMenuItem.Name = "foldAllMenuItem";
            this.foldAllMenuItem.Size = new System.Drawing.Size(174, 22);
            this.foldAllMenuItem.Text = "切换大纲显示";
            this.foldAllMenuItem.Click += new System.EventHandler(this.foldAllMenuItem_Click);
            // 
            // unfoldMenuItem
            // 
            this.unfoldMenuItem.Name = "unfoldMenuItem";
            this.unfoldMenuItem.Size = new System.Drawing.Size(174, 22);
            this.unfoldMenuItem.Text = "取消大纲显示";
            this.unfoldMenuItem.Click += new System.EventHandler(this.unfoldMenuItem_Click);
            // 
            // subToolStrip
            // 
            this.subToolStrip.BackgroundImage = StrategyStudio.Properties.Resources.hometoolsback;
            this.subToolStrip.Dock = System.Windows.Forms.DockStyle.Left;
            this.subToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnCut,
            this.tsbtnCopy,
            this.tsbtnPaste,
            this.toolStripSeparator4,
            this.tsbtnFind,
            this.tsbtnFindNext,
            this.tsbtnReplace,
            this.toolStripSeparator5,
            this.tsbSetFont,
            this.tsbtnSelectAll,
            this.tsbtnEscape,
            this.toolStripSeparator3,
            this.tsbCheck,
            this.tsbReuse,
            this.toolStripSeparator1,
            this.deleteLine,
            this.comment,
            this.uncomment,
            this.zoomIn,
            this.zoomOut,
            this.zoom,
            this.toolStripSeparator8,
            this.tsbErrorMessage,
            this.tsbLuaEditor,
            this.toolStripSeparator2,
            this.printView,
            this.print});
            this.subToolStrip.Location = new System.Drawing.Point(0, 0);
            this.subToolStrip.Name = "subToolStrip";
            this.subToolStrip.Size = new System.Drawing.Size(1024, 25);
            this.subToolStrip.TabIndex = 17;
            this.subToolStrip.Text = "toolStrip1";
            // 
            // tsbtnCut
            // 
            this.tsbtnCut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnCut.Enabled = false;
            this.tsbtnCut.Image = StrategyStudio.Properties.Resources.code_cut;
            this.tsbtnCut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnCut.Name = "tsbtnCut";
            this.tsbtnCut.Size = new System.Drawing.Size(23, 20);
            this.tsbtnCut.Text = "剪切(Ctrl+X)";
            this.tsbtnCut.Click += new System.EventHandler(this.tsmiCut_Click);
            // 
            // tsbtnCopy
            // 
            this.tsbtnCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnCopy.Enabled = false;
            this.tsbtnCopy.Image = StrategyStudio.Properties.Resources.code_copy1;
            this.tsbtnCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnCopy.Name = "tsbtnCopy";
            this.tsbtnCopy.Size = new System.Drawing.Size(23, 20);
            this.tsbtnCopy.Text = "复制(Ctrl+C)";
            this.tsbtnCopy.Click += new System.EventHandler(this.tsmiCopy_Click);
            // 
            // tsbtnPaste
            // 
            this.tsbtnPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnPaste.Enabled = false;
            this.tsbtnPaste.Image = StrategyStudio.Properties.Resources.code_parse1;
            this.tsbtnPaste.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnPaste.Name = "tsbtnPaste";
            this.tsbtnPaste.Size = new System.Drawing.Size(23, 20);
            this.tsbtnPaste.Text = "粘贴(Ctrl+V)";
            this.tsbtnPaste.Click += new System.EventHandler(this.tsmiPaste_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbtnFind
            // 
            this.tsbtnFind.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnFind.Image = StrategyStudio.Properties.Resources.code_find;
            this.tsbtnFind.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnFind.Name = "tsbtnFind";
            this.tsbtnFind.Size = new System.Drawing.Size(23, 20);
            this.tsbtnFind.Text = "查找(Ctrl+F)";
            this.tsbtnFind.Click += new System.EventHandler(this.tsmiFind_Click);
            // 
            // tsbtnFindNext
            // 
            this.tsbtnFindNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnFindNext.Image = StrategyStudio.Properties.Resources.code_findNext1;
            this.tsbtnFindNext.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnFindNext.Name = "tsbtnFindNext";
            this.tsbtnFindNext.Size = new System.Drawing.Size(23, 20);
            this.tsbtnFindNext.Text = "查找下一个";
            this.tsbtnFindNext.Click += new System.EventHandler(this.tsmiFindNext_Click);
            // 
            // tsbtnReplace
            // 
            this.tsbtnReplace.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnReplace.Image = StrategyStudio.Properties.Resources.code_replace;
            this.tsbtnReplace.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnReplace.Name = "tsbtnReplace";
            this.tsbtnReplace.Size = new System.Drawing.Size(23, 20);
            this.tsbtnReplace.Text = "替换(Ctrl+H)";
            this.tsbtnReplace.Click += new System.EventHandler(this.tsbtnReplace_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbSetFont
            // 
            this.tsbSetFont.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSetFont.Image = StrategyStudio.Properties.Resources.code_SelectAll1;
            this.tsbSetFont.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSetFont.Name = "tsbSetFont";
            this.tsbSetFont.Size = new System.Drawing.Size(23, 20);
            this.tsbSetFont.Text = "设置字体";
            this.tsbSetFont.Click += new System.EventHandler(this.tsbSetFont_Click);
            // 
            // tsbtnSelectAll
            // 
            this.tsbtnSelectAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnSelectAll.Image = StrategyStudio.Properties.Resources.code_SelectAll2;
            this.tsbtnSelectAll.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbtnSelectAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnSelectAll.Name = "tsbtnSelectAll";
            this.tsbtnSelectAll.Size = new System.Drawing.Size(36, 20);
            this.tsbtnSelectAll.Text = "全选(Ctrl+A)";
            this.tsbtnSelectAll.Click += new System.EventHandler(this.tsmiSelectAll_Click);
            // 
            // tsbtnEscape
            // 
            this.tsbtnEscape.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnEscape.Image = StrategyStudio.Properties.Resources.code_UnSelectAll;
            this.tsbtnEscape.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbtnEscape.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnEscape.Name = "tsbtnEscape";
            this.tsbtnEscape.Size = new System.Drawing.Size(36, 20);
            this.tsbtnEscape.Text = "取消选中";
            this.tsbtnEscape.Click += new System.EventHandler(this.tsbtnEscape_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbCheck
            // 
            this.tsbCheck.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCheck.Image = StrategyStudio.Properties.Resources.code_check;
            this.tsbCheck.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbCheck.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCheck.Name = "tsbCheck";
            this.tsbCheck.Size = new System.Drawing.Size(68, 20);
            this.tsbCheck.Text = "语法检查";
            this.tsbCheck.Click += new System.EventHandler(this.tsbCheck_Click);
            // 
            // tsbReuse
            // 
            this.tsbReuse.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbReuse.Image = StrategyStudio.Properties.Resources.reusexml;
            this.tsbReuse.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbReuse.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbReuse.Name = "tsbReuse";
            this.tsbReuse.Size = new System.Drawing.Size(74, 20);
            this.tsbReuse.Text = "重新应用Xml";
            this.tsbReuse.Click += new System.EventHandler(this.tsbReuse_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 6);
            // 
            // deleteLine
            // 
            this.deleteLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.deleteLine.Image = StrategyStudio.Properties.Resources.deleteLine;
            this.deleteLine.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.deleteLine.Name = "deleteLine";
            this.deleteLine.Size = new System.Drawing.Size(23, 20);
            this.deleteLine.Text = "删除行";
            this.deleteLine.Click += new System.EventHandler(this.deleteLine_Click);
            // 
            // comment
            // 
            this.comment.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.comment.Image = StrategyStudio.Properties.Resources.Comment;
            this.comment.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.comment.Name = "comment";
            this.comment.Size = new System.Drawing.Size(23, 20);
            this.comment.Text = "注释选中的行";
            this.comment.Visible = false;
            this.comment.Click += new System.EventHandler(this.comment_Click);
            // 
            // uncomment
            // 
            this.uncomment.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.uncomment.Image = StrategyStudio.Properties.Resources.Uncomment;
            this.uncomment.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.uncomment.Name = "uncomment";
            this.uncomment.Size = new System.Drawing.Size(23, 20);
            this.uncomment.Text = "取消对选中行的注释";
            this.uncomment.Visible = false;
            this.uncomment.Click += new System.EventHandler(this.uncomment_Click);
            // 
            // zoomIn
            // 
            this.zoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.zoomIn.Image = StrategyStudio.Properties.Resources.ZoomIn;
            this.zoomIn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.zoomIn.Name = "zoomIn";
            this.zoomIn.Size = new System.Drawing.Size(23, 20);
            this.zoomIn.Text = "放大";
            this.zoomIn.Click += new System.EventHandler(this.zoomIn_Click);
            // 
            // zoomOut
            // 
            this.zoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.zoomOut.Image = StrategyStudio.Properties.Resources.ZoomOut;
            this.zoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.zoomOut.Name = "zoomOut";
            this.zoomOut.Size = new System.Drawing.Size(23, 20);
            this.zoomOut.Text = "缩小";
            this.zoomOut.Click += new System.EventHandler(this.zoomOut_Click);
            // 
            // zoom
            // 
            this.zoom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.zoom.Image = StrategyStudio.Properties.Resources.zoom;
            this.zoom.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.zoom.Name = "zoom";
            this.zoom.Size = new System.Drawing.Size(23, 20);
            this.zoom.Text = "默认尺寸";
            this.zoom.Click += new System.EventHandler(this.zoom_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 6);
            // 
            // tsbErrorMessage
            // 
            this.tsbErrorMessage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbErrorMessage.Image = StrategyStudio.Properties.Resources.xmlErr;
            this.tsbErrorMessage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbErrorMessage.Name = "tsbErrorMessage";
            this.tsbErrorMessage.Size = new System.Drawing.Size(23, 20);
            this.tsbErrorMessage.Text = "错误信息";
            this.tsbErrorMessage.MouseEnter += new System.EventHandler(this.tsbErrorMessage_MouseEnter);
            // 
            // tsbLuaEditor
            // 
            this.tsbLuaEditor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbLuaEditor.Image = StrategyStudio.Properties.Resources.editxmllua;
            this.tsbLuaEditor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbLuaEditor.Name = "tsbLuaEditor";
            this.tsbLuaEditor.Size = new System.Drawing.Size(23, 20);
            this.tsbLuaEditor.Text = "编辑LuaScript(F4)";
            this.tsbLuaEditor.Click += new System.EventHandler(this.tsbLuaEditor_Click);
            // 
            // tsbBgLuaEditor
            // 
            this.tsbBgLuaEditor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbBgLuaEditor.Image = StrategyStudio.Properties.Resources.editbgxmllua;
            this.tsbBgLuaEditor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbBgLuaEditor.Name = "tsbBgLuaEditor";
            this.tsbBgLuaEditor.Size = new System.Drawing.Size(23, 20);
            this.tsbBgLuaEditor.Text = "编辑BgLuaScript(Shift+F4)";
            this.tsbBgLuaEditor.Click += new System.EventHandler(this.tsbLuaEditor_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 6);
            // 
            // printView
            // 
            this.printView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.printView.Image = StrategyStudio.Properties.Resources.printView;
            this.printView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.printView.Name = "printView";
            this.printView.Size = new System.Drawing.Size(23, 20);
            this.printView.Text = "打印预览";
            this.printView.Click += new System.EventHandler(this.printView_Click);
            // 
            // print
            // 
            this.print.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.print.Image = StrategyStudio.Properties.Resources.print;
            this.print.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.print.Name = "print";
            this.print.Size = new System.Drawing.Size(23, 20);
            this.print.Text = "打印(Ctrl+P)";
            this.print.Click += new System.EventHandler(this.print_Click);
            // 
            // XmlEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.scintilla);
            this.Name = "XmlEditorControl";
            this.Size = new System.Drawing.Size(1024, 768);
            this.TabText = "Xml编辑器";
            ((System.ComponentModel.ISupportInitialize)(this.scintilla)).EndInit();
            this.xmlContextMenuStrip.ResumeLayout(false);
            this.subToolStrip.ResumeLayout(false);
            this.subToolStrip.PerformLayout();
            this.ResumeLayout(false);

        }

        public ScintillaNet.Scintilla scintilla;
        private System.Windows.Forms.ContextMenuStrip xmlContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem tsmiCut;
        private System.Windows.Forms.ToolStripMenuItem tsmiCopy;
        private System.Windows.Forms.ToolStripMenuItem tsmiPaste;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem tsmiFind;
        private System.Windows.Forms.ToolStripMenuItem tsmiFindNext;
        private System.Windows.Forms.ToolStripMenuItem tsmiReplace;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem tsmiSelectAll;
        private System.Windows.Forms.ToolStripMenuItem tsmiEscape;
        private System.Windows.Forms.ToolStripButton tsbtnEscape;
        private System.Windows.Forms.ToolStripButton tsbLuaEditor;
        private System.Windows.Forms.ToolStripButton tsbBgLuaEditor;
        private System.Windows.Forms.ToolStripMenuItem tsmiLuaEditor;
        private System.Windows.Forms.ToolStripMenuItem tsmiBgLuaEditor;
        private System.Windows.Forms.ToolStripMenuItem tsbFolder;
        public System.Windows.Forms.ToolStrip subToolStrip;
        private System.Windows.Forms.ToolStripButton tsbtnCut;
        private System.Windows.Forms.ToolStripButton tsbtnCopy;
        private System.Windows.Forms.ToolStripButton tsbtnPaste;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton tsbtnFind;
        private System.Windows.Forms.ToolStripButton tsbtnFindNext;
        private System.Windows.Forms.ToolStripButton tsbtnReplace;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton tsbtnSelectAll;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton tsbCheck;
        private System.Windows.Forms.ToolStripButton tsbReuse;
        private System.Windows.Forms.ToolStripMenuItem tsmiToXMLTreeView;
        private System.Windows.Forms.ToolStripButton tsbSetFont;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton comment;
        private System.Windows.Forms.ToolStripButton uncomment;
        private System.Windows.Forms.ToolStripButton zoomIn;
        private System.Windows.Forms.ToolStripButton zoomOut;
        private System.Windows.Forms.ToolStripButton zoom;
        private System.Windows.Forms.ToolStripMenuItem foldMenuItem;
        private System.Windows.Forms.ToolStripMenuItem foldAllMenuItem;
        private System.Windows.Forms.ToolStripMenuItem unfoldMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton printView;
        private System.Windows.Forms.ToolStripButton print;
        private System.Windows.Forms.ToolStripButton deleteLine;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripButton tsbErrorMessage;
    }
}
