/*
 * Editing, search, navigation, folding, zoom, printing and Lua-specific commands for a Lua editor
 * control built on a Scintilla text component. Most handlers first resolve their target through
 * GetCurrentScintillaControl, which returns the function-debugger pane's script box when that box
 * has focus and the main editor otherwise, so the same toolbar and menu actions work on whichever
 * editor is in use. Two caret-position stacks give back and forward jumps, and each jump moves
 * positions from one stack onto the other. Font and zoom changes are written back to
 * configuration. The require-related methods scan for require("...") lines to insert, delete, open
 * or list the referenced Lua files, and the debugger toggle docks or removes an execution pane,
 * switching editing buttons off while it is open.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Docking;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
using LuaMaker.Dialogs;
using StrategyStudio.LuaMaker.EditorControls;
using ScintillaNet;

namespace StrategyStudio.CustomControls
{
    public partial class LuaEditorControl : DesignView.CustomControls.BaseControl
    {
        /// <summary>
        /// 查找上一个
        /// </summary>
        private void findPrevious()
        {
            // An empty search box ends the search at once, before any regex check or editor
            // lookup.
            if (this.txtFind.Text == string.Empty)
            {
                return;
            }
            if (this.m_scintillaControl == null)
            {
                return;
            }
            // When the configuration flag UserGotoLuaProg equals 1, the user's search text is
            // overwritten with the selected structure-tree node's text wrapped in ".*" on both
            // sides, so the search looks for any text containing that name.
            if (global::UserDesign.SMGui.Common.XmlHandler.GetInstance4XML().UserGotoLuaProg == 1)
            {
                this.txtFind.Text = ".*" + StrategyStudio.MainForms.MainForm.Instance.luaStructureTreeControl.luaStructureTreeView.SelectedNode.Text + ".*";
            }
            Range result = null;
            // Only when the flags equal exactly SearchFlags.Regexp is the text compiled once with
            // .NET Regex as a syntax check; an invalid pattern paints the search box tomato and
            // returns without searching.
            if (this.m_scintillaControl.FindReplace.Flags == SearchFlags.Regexp)
            {
                try
                {
                    new System.Text.RegularExpressions.Regex(this.txtFind.Text, System.Text.RegularExpressions.RegexOptions.Multiline);
                }
                catch (ArgumentException)
                {
                    this.txtFind.BackColor = Color.Tomato;
                    return;
                }
                result = this.m_scintillaControl.FindReplace.FindPrevious(this.txtFind.Text, true);
            }
            else
            {
                // Outside that exact regex case, the flags come from the find window's current
                // options.
                result = this.m_scintillaControl.FindReplace.FindPrevious(this.txtFind.Text, true, this.m_scintillaControl.FindReplace.Window.GetSearchFlags());
            }
            // A null result means no earlier match, and the selection and view are left as they
            // were.
            if (result != null)
            {
                result.Select();
                // The match is selected first, but moveFormAwayFromSelection then replaces that
                // selection with the match's whole first line whenever the control is visible.
                moveFormAwayFromSelection(result);
            }
        }
        /// <summary>
        /// 查找结果选中并居中显示
        /// </summary>
        /// <param name="r"></param>
        public void moveFormAwayFromSelection(Range r)
        {
            // If the control is hidden or has no editor, nothing moves and the caller's selection
            // stays.
            if (!this.Visible || this.m_scintillaControl == null)
            {
                return;
            }
            // Only the starting line of the range is used: the view scrolls to it and the whole
            // line is selected, so a multi-line match is highlighted by its first line alone.
            this.m_scintillaControl.GoTo.Line(r.StartingLine.Number);
            this.m_scintillaControl.Lines[r.StartingLine.Number].Select();
        }
        public void btnGoToLine_Click(object sender, EventArgs e)
        {
            // The go-to-line dialog opens on whichever editor GetCurrentScintillaControl resolves,
            // which may be the debugger pane.
            this.GetCurrentScintillaControl().GoTo.ShowGoToDialog();
        }
        /// <summary>
        /// 左缩进
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnToLeft_Click(object sender, EventArgs e)
        {
            // Every line from the selection's starting line through its ending line is processed,
            // both inclusive, so an empty selection affects just the caret line.
            int start = this.GetCurrentScintillaControl().Selection.Range.StartingLine.Number;
            int end = this.GetCurrentScintillaControl().Selection.Range.EndingLine.Number;
            for (int i = start; i <= end; i++)
            {
                int intTem = this.GetCurrentScintillaControl().NativeInterface.GetLineIndentation(i);
                // Indentation drops by a fixed 4 columns per line; for example a line indented 8
                // becomes 4.
                this.GetCurrentScintillaControl().NativeInterface.SetLineIndentation(i, intTem - 4);
            }
        }
        /// <summary>
        /// 右缩进
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnToRight_Click(object sender, EventArgs e)
        {
            int start = this.GetCurrentScintillaControl().Selection.Range.StartingLine.Number;
            int end = this.GetCurrentScintillaControl().Selection.Range.EndingLine.Number;
            for (int i = start; i <= end; i++)
            {
                int intTem = this.GetCurrentScintillaControl().NativeInterface.GetLineIndentation(i);
                // Indentation grows by a fixed 4 columns per line; for example 0 becomes 4 and 4
                // becomes 8.
                this.GetCurrentScintillaControl().NativeInterface.SetLineIndentation(i, intTem + 4);
            }
        }
        /// <summary>
        /// 复制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbtnCopy_Lua_Click(object sender, EventArgs e)
        {
            this.GetCurrentScintillaControl().Clipboard.Copy();
        }
        /// <summary>
        /// 粘贴
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbtnPaste_Lua_Click(object sender, EventArgs e)
        {
            // This toolbar paste does not call the text-changed handler, whereas the context-menu
            // paste in tsmiPaste_Click does.
            this.GetCurrentScintillaControl().Clipboard.Paste();
        }
        /// <summary>
        /// 全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void tsbtnSelectAll_Lua_Click(object sender, EventArgs e)
        {
            this.GetCurrentScintillaControl().Selection.SelectAll();
        }
        /// <summary>
        /// 撤销操作
        /// </summary>
        public override void OnUndo()
        {
            // The editor's own undo runs first and the base class's OnUndo is still called
            // afterwards, so both levels handle the command.
            this.GetCurrentScintillaControl().UndoRedo.Undo();
            base.OnUndo();
        }
        /// <summary>
        /// 重做上次撤销的操作
        /// </summary>
        public override void OnRedo()
        {
            // Same order as OnUndo: the editor redoes first, then the base implementation runs.
            this.GetCurrentScintillaControl().UndoRedo.Redo();
            base.OnRedo();
        }
        /// <summary>
        /// 剪切
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void tsmiCut_Click(object sender, EventArgs e)
        {
            // The caret's line is checked first; if it heads a fold that is currently collapsed,
            // the user is asked to expand it and nothing is cut.
            Line line = this.GetCurrentScintillaControl().Lines.FromPosition(this.GetCurrentScintillaControl().CurrentPos);
            if (line.IsFoldPoint && !line.FoldExpanded)
            {
                MessageBox.Show("请展开后再继续操作！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            this.GetCurrentScintillaControl().Clipboard.Cut();
        }
        /// <summary>
        /// 复制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void tsmiCopy_Click(object sender, EventArgs e)
        {
            this.GetCurrentScintillaControl().Clipboard.Copy();
        }
        /// <summary>
        /// 粘贴
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void tsmiPaste_Click(object sender, EventArgs e)
        {
            this.GetCurrentScintillaControl().Clipboard.Paste();
            // The editor's TextChanged handler is invoked directly with null sender and arguments,
            // so its follow-up work runs for the pasted text; that handler must therefore accept
            // null parameters.
            this.m_scintillaControl_TextChanged(null, null);
        }
        /// <summary>
        /// 查找
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void tsmiFind_Click(object sender, EventArgs e)
        {
            string findWord = string.Empty;
            string tmpWord = string.Empty;
            // With nothing selected, the word under the caret is what ends up pre-filled in the
            // find dialog.
            if (this.GetCurrentScintillaControl().Selection.Length == 0)
            {
                int currentPos = this.GetCurrentScintillaControl().CurrentPos;
                tmpWord = this.GetCurrentScintillaControl().GetWordFromPosition(currentPos);
                while (true)
                {
                    currentPos--;
                    findWord = this.GetCurrentScintillaControl().GetWordFromPosition(currentPos);
                    if (tmpWord != findWord || currentPos < 0)
                        break;
                }
                findWord = tmpWord;
            }
            else
            {
                // With a selection, the pre-filled text is still the word at the caret position
                // rather than the whole selected text.
                findWord = this.GetCurrentScintillaControl().GetWordFromPosition(this.m_scintillaControl.CurrentPos);
            }

            // The find dialog is owned by the main form's window handle and starts with the chosen
            // word.
            GetCurrentScintillaControl().FindReplace.ShowFind(StrategyStudio.MainForms.MainForm.Instance.Handle, findWord);
        }
        /// <summary>
        /// 查找下一个
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiFindNext_Click(object sender, EventArgs e)
        {
            // Repeats the search through the find window itself, so it uses that window's current
            // text and options.
            this.GetCurrentScintillaControl().FindReplace.Window.FindNext();
        }
        /// <summary>
        /// 替换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void tsmiReplace_Click(object sender, EventArgs e)
        {
            // The replace dialog opens without any pre-filled word, unlike the find command.
            GetCurrentScintillaControl().FindReplace.ShowReplace();
        }
        /// <summary>
        /// 全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiSelectAll_Click(object sender, EventArgs e)
        {
            this.GetCurrentScintillaControl().Selection.SelectAll();
        }
        #region 定位按钮
        /// <summary>
        /// 定位到上一个位置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbLocPrev_Click(object sender, EventArgs e)
        {
            // m_Stack4CursorPos acts as back history and m_Stack4CursorPos_Next as forward
            // history; with an empty back stack the button is disabled and the caret does not
            // move.
            if (this.m_Stack4CursorPos.Count == 0)
            {
                this.tsbLocPrev.Enabled = false;
                return;
            }
            int intPreCurrentPos = this.m_Stack4CursorPos.Pop();
            // Positions equal to the current caret are skipped because going there would not move,
            // and each one skipped is recorded on the forward stack unless it is already on top.
            // Example: back stack with 10 below 50, caret at 50: 50 is popped and pushed forward,
            // then 10 is popped and becomes the target.
            while (this.m_scintillaControl.CurrentPos == intPreCurrentPos)
            {
                if (this.m_Stack4CursorPos_Next.Count == 0 || this.m_Stack4CursorPos_Next.Peek() != intPreCurrentPos)
                {
                    this.m_Stack4CursorPos_Next.Push(intPreCurrentPos);
                }
                if (this.m_Stack4CursorPos.Count > 0)
                {
                    intPreCurrentPos = this.m_Stack4CursorPos.Pop();
                }
                else
                {
                    // If the back stack runs out while every popped position equals the caret, the
                    // loop ends and the caret is set to the position it already has.
                    break;
                }
            }
            this.m_scintillaControl.CurrentPos = intPreCurrentPos;
            // The destination is pushed onto the forward stack too. Continuing the example,
            // forward then holds 50 below 10; a later Next pops 10, skips it as equal to the caret
            // while recording it on the back stack, and lands on 50.
            this.m_Stack4CursorPos_Next.Push(intPreCurrentPos);
            if (this.m_Stack4CursorPos_Next.Count > 0 && !this.tsbLocNext.Enabled)
            {
                this.tsbLocNext.Enabled = true;
            }
            // This method always works on the main editor, never the debugger pane, and gives it
            // focus so typing continues there.
            this.m_scintillaControl.Focus();
        }
        /// <summary>
        /// 定位到下一个位置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbLocNext_Click(object sender, EventArgs e)
        {
            // Mirror of tsbLocPrev with the two stacks swapped: an empty forward stack disables
            // the button and stops.
            if (m_Stack4CursorPos_Next.Count == 0)
            {
                this.tsbLocNext.Enabled = false;
                return;
            }
            int intNextCurrentPos = m_Stack4CursorPos_Next.Pop();
            // Forward positions equal to the caret are skipped and recorded on the back stack
            // unless already on top, exactly as in the trace in tsbLocPrev.
            while (this.m_scintillaControl.CurrentPos == intNextCurrentPos)
            {
                if (this.m_Stack4CursorPos.Count == 0 || this.m_Stack4CursorPos.Peek() != intNextCurrentPos)
                {
                    this.m_Stack4CursorPos.Push(intNextCurrentPos);
                }
                if (this.m_Stack4CursorPos_Next.Count > 0)
                {
                    intNextCurrentPos = this.m_Stack4CursorPos_Next.Pop();
                }
                else
                {
                    break;
                }
            }
            this.m_scintillaControl.CurrentPos = intNextCurrentPos;
            // Pushing the destination onto the back stack keeps the two histories symmetric, so
            // Prev can step back past it.
            this.m_Stack4CursorPos.Push(intNextCurrentPos);
            if (this.m_Stack4CursorPos.Count > 0 && !this.tsbLocPrev.Enabled)
            {
                this.tsbLocPrev.Enabled = true;
            }
            this.m_scintillaControl.Focus();
        }
        #endregion
        /// <summary>
        /// 编辑器设置字体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbSetFont_Click(object sender, EventArgs e)
        {
            FontDialog font = new FontDialog();
            // The dialog opens showing the resolved editor's current font.
            font.Font = this.GetCurrentScintillaControl().Font;
            DialogResult dialogResult = font.ShowDialog();
            if (dialogResult == DialogResult.OK)
            {
                this.GetCurrentScintillaControl().Font = font.Font;
            }
            // The dialog is disposed before saving, and the save below runs even when the dialog
            // was cancelled, writing back the unchanged font.
            font.Dispose();
            // 将字体设置文件到App.config文件
            SaveFont4AppConfig(this.GetCurrentScintillaControl().Font);
        }
        /// <summary>
        /// 编辑器配置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbEditorConfig_Click(object sender, EventArgs e)
        {
            LuaEditorConfig editorConfigFrm = new LuaEditorConfig();
            DialogResult dialogResult = editorConfigFrm.ShowDialog();
            
            if (dialogResult == DialogResult.OK)
            {
                // Only after OK are the display-folder and font settings reloaded from
                // configuration into the resolved editor, in that order; a cancel leaves the
                // editor untouched.
                this.GetDisplayFolderFromAppConfig(this.GetCurrentScintillaControl());
                this.GetFontFromAppConfig(this.GetCurrentScintillaControl());
            }
        }

        public Scintilla GetCurrentScintillaControl()
        {
            // Only the first docked content that hosts a FuncExecutionControl is examined: its
            // script box is returned if it has focus, otherwise the main editor is returned at
            // once without checking later contents. With no docked content, or none of that type,
            // the main editor is the result.
            if ((m_dockingManager.Contents.Count > 0))
            {
                for (int i = 0; i < m_dockingManager.Contents.Count; i++)
                {
                    Content content = m_dockingManager.Contents[i];
                    if (content.Control is FuncExecutionControl)
                    {
                        if (((content.Control as FuncExecutionControl).txtLuaScript.Focused))
                        {
                            return (content.Control as FuncExecutionControl).txtLuaScript;
                        }
                        else
                        {
                            return m_scintillaControl;
                        }
                    }
                }
            }
            return m_scintillaControl;
        }

        private void tsbParseLua_Click(object sender, EventArgs e)
        {
            // A null, empty or whitespace-only file name skips parsing entirely.
            if (m_LuaFileName == null || m_LuaFileName.Trim() == "")
                return;

            // Only the short form from Tools.ExtractShortFileName is passed to the main form's
            // ParseLua, together with this editor instance.
            string strFileName = Tools.ExtractShortFileName(m_LuaFileName);

            StrategyStudio.MainForms.MainForm.Instance.ParseLua(strFileName, this);
        }

        /// <summary>
        /// 取消注释
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uncomment_Click(object sender, EventArgs e)
        {
            GetCurrentScintillaControl().Commands.Execute(BindableCommand.SelectionUncomment);
            // m_hasModify4GetFunction is raised after the command, as comment_Click also does.
            m_hasModify4GetFunction = true;
        }

        /// <summary>
        /// 注释
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comment_Click(object sender, EventArgs e)
        {
            Scintilla scintilla = GetCurrentScintillaControl();

            // With no selection, the block headed by the caret's line is selected first: a
            // collapsed fold is opened and stays open, and the range runs from that line's start
            // to the end of its last fold child, so commenting a function header comments its
            // whole body.
            if (scintilla.Selection.Length == 0)
            {
                Line line = scintilla.Lines.FromPosition(scintilla.CurrentPos);
                if (line.IsFoldPoint && !line.FoldExpanded) line.ToggleFoldExpanded();

                Line lineLast = line.GetLastFoldChild();
                Range range = new Range(line.StartPosition, lineLast.EndPosition, scintilla);
                range.Select();
            }
            // The comment command always acts on the current selection, whether the user's own or
            // the block built above.
            scintilla.Commands.Execute(BindableCommand.SelectionComment);
            m_hasModify4GetFunction = true;
        }
        /// <summary>
        /// 折叠/展开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void foldMenuItem_Click(object sender, EventArgs e)
        {
            Scintilla scintilla = GetCurrentScintillaControl();
            // The caret's line number is passed to ToggleFold, so the action targets the fold
            // whose header is that line.
            int line = scintilla.Lines.FromPosition(scintilla.CurrentPos).Number;
            scintilla.NativeInterface.ToggleFold(line);
        }
        /// <summary>
        /// 缩小
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ZoomOut_Click(object sender, EventArgs e)
        {
            // After zooming, the resulting Zoom value is read back and stored under
            // System/LuaEditorConfig as LuaEditorZoom, so the stored value matches the level just
            // applied.
            GetCurrentScintillaControl().Commands.Execute(BindableCommand.ZoomOut);
            int size = GetCurrentScintillaControl().Zoom;
            Tools.SetSysConfigItemValue("System/LuaEditorConfig", "LuaEditorZoom", size.ToString());
        }
        /// <summary>
        /// 恢复原始大小
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void zoom_Click(object sender, EventArgs e)
        {
            // The default level is applied and then stored the same way as the zoom-in and
            // zoom-out levels.
            GetCurrentScintillaControl().Commands.Execute(BindableCommand.ZoomDefault);
            int size = GetCurrentScintillaControl().Zoom;
            Tools.SetSysConfigItemValue("System/LuaEditorConfig", "LuaEditorZoom", size.ToString());
        }
        /// <summary>
        /// 放大
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ZoomIn_Click(object sender, EventArgs e)
        {
            // Same read-back-and-store step as ZoomOut_Click, after zooming in.
            GetCurrentScintillaControl().Commands.Execute(BindableCommand.ZoomIn);
            int size = GetCurrentScintillaControl().Zoom;
            Tools.SetSysConfigItemValue("System/LuaEditorConfig", "LuaEditorZoom", size.ToString());
        }
        /// <summary>
        /// 全部折叠
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void foldAllMenuItem_Click(object sender, EventArgs e)
        {
            // Passing true collapses every fold header that is currently expanded; see FoldAll.
            FoldAll(GetCurrentScintillaControl(), true);
        }
        /// <summary>
        /// 全部展开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void unfoldAllMenuItem_Click(object sender, EventArgs e)
        {
            // Passing false expands every fold header that is currently collapsed.
            FoldAll(GetCurrentScintillaControl(), false);
        }

        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void print_Click(object sender, EventArgs e)
        {
            try
            {
                // Any exception raised while printing, of whatever kind, shows the same
                // printer-connection message and is otherwise discarded.
                GetCurrentScintillaControl().Commands.Execute(BindableCommand.Print);
            }
            catch (Exception)
            {
                MessageBox.Show("请检查打印机连接是否正常");
            }
        }
        /// <summary>
        /// 打印预览
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void printView_Click(object sender, EventArgs e)
        {
            try
            {
                // Print preview uses the same catch-all handling and message as printing.
                GetCurrentScintillaControl().Commands.Execute(BindableCommand.PrintPreview);
            }
            catch (Exception)
            {
                MessageBox.Show("请检查打印机连接是否正常");
            }
        }
        /// <summary>
        /// 删除一行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbDeleteLine_Click(object sender, EventArgs e)
        {
            Scintilla scintilla = GetCurrentScintillaControl();
            Line line = scintilla.Lines.FromPosition(scintilla.CurrentPos);
            // As with cut, a collapsed fold header on the caret line blocks the deletion until the
            // user expands it.
            if (line.IsFoldPoint && !line.FoldExpanded)
            {
                MessageBox.Show("请展开后再继续操作！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // LineDelete removes the line that holds the caret.
            scintilla.Commands.Execute(BindableCommand.LineDelete);
        }
        /// <summary>
        /// 删除空行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDeleteEmptyLine_Click(object sender, EventArgs e)
        {
            DeleteEmptyLine(GetCurrentScintillaControl());
        }

        /// <summary>
        /// 折叠全部可展开的节点
        /// </summary>
        /// <param name="scintila">scintila控件</param>
        /// <param name="blExpanded">所有节点是否展开，true为展开节点</param>
        public static void FoldAll(Scintilla scintila, bool blExpanded)
        {
            // Each line is visited once, and a fold header is toggled only when its expanded state
            // equals blExpanded; so true collapses open folds, false opens closed ones, and
            // headers already in the wanted state are left alone.
            foreach (Line line in scintila.Lines)  //遍历所有行
            {
                if (line.IsFoldPoint && line.FoldExpanded == blExpanded)
                {
                    scintila.NativeInterface.ToggleFold(line.Number);
                }
            }
        }
        /// <summary>
        /// 删除空行
        /// </summary>
        /// <param name="scintila">scintila控件</param>
        public static void DeleteEmptyLine(Scintilla scintila)
        {
            // The line count is taken once and then adjusted by hand as lines are removed.
            int altLinescnt = scintila.Lines.Count;
            for (int index = 0; index < altLinescnt; index++) //遍历所有行
            {
                // A line counts as empty when its text is empty or whitespace only after Trim.
                if (String.IsNullOrEmpty(scintila.Lines[index].Text.Trim()))
                {
                    // The caret is moved to the line first because LineDelete acts on the caret's
                    // line.
                    scintila.Lines[index].Goto();
                    scintila.Commands.Execute(BindableCommand.LineDelete);
                    // After each deletion both the limit and the index step back by one, so the
                    // line that moved up into this index is checked next. Example with lines
                    // "a","","","b": index 1 is deleted, the new index-1 line is empty and deleted
                    // too, leaving "a","b" with limit 2, and "b" is kept.
                    altLinescnt--;
                    index--;
                }
            }
            // When the pass ends the caret returns to the start of the document.
            scintila.CurrentPos = 0;
        }

        /// <summary>
        /// 插入require.lua行
        /// </summary>
        /// <param name="insertValue"></param>
        public void InsertFuctionNametToLuaEditor(string insertValue)
        {
            System.Collections.Generic.List<Range> rsList;
            // All occurrences of the literal text require(" are found with the WholeWord flag.
            rsList = GetCurrentScintillaControl().FindReplace.FindAll("require(\"", SearchFlags.WholeWord);
            int linenum = 0;
            // The inserted line is require("name") followed by three tabs, a trailing marker
            // comment and a newline.
            string requireWords = "require(\"" + insertValue + "\")\t\t\t--系统自动添加\n";
            if (rsList.Count > 0)
            {
                //只插入到require指定行下面
                linenum = rsList[rsList.Count - 1].EndingLine.Next.StartPosition;
            }
            GetCurrentScintillaControl().InsertText(linenum, requireWords);
        }

        public void DeleteLine(string matchText)
        {
            List<global::ScintillaNet.Range> rsList;
            // Lines containing matchText are removed one at a time, and the search is repeated
            // after every deletion because removing a line shifts the positions of later matches;
            // the loop ends once no match remains.
            rsList = GetCurrentScintillaControl().FindReplace.FindAll(matchText);
            if (rsList.Count == 0)
            {
                return;
            }
            do
            {
                // Selecting the whole line puts the caret on it, so LineDelete removes the line of
                // the first match.
                GetCurrentScintillaControl().Lines[rsList[0].StartingLine.Number].Select();
                GetCurrentScintillaControl().NativeInterface.LineDelete();
                rsList = GetCurrentScintillaControl().FindReplace.FindAll(matchText);
            } while (rsList.Count > 0);
        }
        /// <summary>
        /// 删除require.lua行
        /// </summary>
        /// <param name="LuaFileName">lua名</param>
        public void DeleteRequireLine(string LuaFileName)
        {
            // Only the exact double-quoted form require("name") is matched; a single-quoted
            // require line is not removed.
            string matchText = "require(\"" + LuaFileName + "\")";
            DeleteLine(matchText);
        }

        private void ExpandRequireLuaFile_Click(object sender, System.EventArgs e)
        {
            // Works on the caret's line only; an empty line stops at once.
            string strLine = GetCurrentScintillaControl().Lines.FromPosition(GetCurrentScintillaControl().CurrentPos).Text;
            if (strLine == string.Empty)
            {
                return;
            }

            string requireScriptName = string.Empty;

            // The leading group can match nothing, so any text containing "require" matches and
            // the match runs to the end of the line.
            MatchCollection rsList = System.Text.RegularExpressions.Regex.Matches(strLine, "([\" \"].*|[\\s]*)require.*", RegexOptions.Multiline);

            if (rsList.Count > 0)
            {
                // Each usable match overwrites requireScriptName, so the name from the last match
                // is the one that is opened.
                foreach (Match var in rsList)
                {
                    strLine = var.Value.ToString();
                    if (strLine.Contains("\""))
                    {
                        // The name is the text after the first double quote, else after the first
                        // single quote; for example local m = require("util") gives util. A match
                        // with neither kind of quote is skipped.
                        requireScriptName = strLine.Split('"')[1];
                    }
                    else if (strLine.Contains("'"))
                    {
                        requireScriptName = strLine.Split('\'')[1];
                    }
                    else
                    {
                        continue;
                    }
                }

                // The name is turned into a file path by GetTrueRequireFileName, and nothing is
                // opened unless that file exists.
                string filename = GetTrueRequireFileName(requireScriptName);
                if (File.Exists(filename))
                {
                    // Files that Tools.IsSysLua reports are opened with true as the second
                    // argument, all others with false.
                    if (Tools.IsSysLua(filename))
                    {
                        StrategyStudio.MainForms.MainForm.Instance.OpenNewLuaFile(filename, true, "");
                        return;
                    }
                    StrategyStudio.MainForms.MainForm.Instance.OpenNewLuaFile(filename, false, "");
                }
            }
        }

        public void ExpandAllRequireLuaFile_Click(object sender, System.EventArgs e)
        {
            // The directory comes from this control's LuaFileName, but the text scanned comes from
            // the editor in the selected main tab.
            string LuaFilepath = Path.GetDirectoryName(this.LuaFileName);
            LuaEditorControl luaEditorControl = StrategyStudio.MainForms.MainForm.Instance.tabControl.SelectedTab.Control as LuaEditorControl;
            string content = luaEditorControl.GetCurrentScintillaControl().Text;
            // Each returned entry is treated as a file path; entries with no existing file are
            // skipped.
            List<string> requirelualist = Tools.GetAllRequireFromContent(content, LuaFilepath);
            if (requirelualist.Count > 0)
            {
                for (int i = 0; i < requirelualist.Count; i++)
                {
                    string luafname = requirelualist[i];
                    if (System.IO.File.Exists(luafname))
                    {
                        if (Tools.IsSysLua(luafname))
                        {
                            StrategyStudio.MainForms.MainForm.Instance.OpenNewLuaFile(luafname, true, "");
                        }
                        else
                        {
                            StrategyStudio.MainForms.MainForm.Instance.OpenNewLuaFile(luafname, false, "");
                        }
                        // While the main form's DebugLuaFileName is non-empty, the debugger's
                        // local-variable and callback views are refreshed and shown after every
                        // file opened, and the locals view is selected.
                        if(!string.IsNullOrEmpty(StrategyStudio.MainForms.MainForm.Instance.DebugLuaFileName)){
                            StrategyStudio.MainForms.MainForm.Instance.myLuaDebugLocalVars.RefreshtlvLocalVars();
                            StrategyStudio.MainForms.MainForm.Instance.myLuaDebugCallBack.RefreshCallBackVars();
                            StrategyStudio.MainForms.MainForm.Instance.ShowMyLuaDebugLocalVars();
                            StrategyStudio.MainForms.MainForm.Instance.myLuaDebugLocalVars.Select();
                        }
                    }
                }
            }
        }
        
        private void tsbfxrun_Click(object sender, System.EventArgs e)
        {
            // isFxRun starts true and is cleared below only if a visible debugger pane was found,
            // which makes this handler a toggle.
            isFxRun = true;
            StrategyStudio.MainForms.MainForm.Instance.LuaScript = "";

            //首先判断是否有开启着运行窗口
            if ((m_dockingManager.Contents.Count > 0))
            {
                for (int i = 0; i < m_dockingManager.Contents.Count; i++)
                {
                    Content content = m_dockingManager.Contents[i];
                    if (content.Control is FuncExecutionControl)
                    {
                        isFxRun = !content.Visible;
                        m_dockingManager.Contents.Remove(content);
                        i--;
                        break;
                    }
                }
            }
            // The closing path returns the shared autocomplete list to the main editor, re-enables
            // the editing buttons and restores the main editor's white background.
            if (!isFxRun)
            {
                InitAddAutocomplementList(m_scintillaControl);
                m_scintillaControl.Controls.Add(this.autoComplementList);
                setFxToolButtonEnabled(true);
                StrategyStudio.MainForms.MainForm.Instance.m_luaEditorControl.ScintillaControl.BackColor = System.Drawing.Color.White;
                return;
            }
            Tools.CategoryNew catTemp;
            // The main editor's text is parsed into functions; a null result ends the handler
            // without building a pane.
            catTemp = Tools.ExtractFromLua(m_scintillaControl.Text);
            int currentPos = m_scintillaControl.NativeInterface.GetCurrentPos();
            // The caret's line number is what selects the function to debug.
            int currentLine = m_scintillaControl.NativeInterface.LineFromPosition(currentPos);

            string funName = string.Empty;
            if (catTemp == null)
            {
                return;
            }
            // 从lua文件解析出来的函数中进行过滤
            Tools.FunctionText fun = null;
            if (catTemp.OwnedFunctions.Count > 0)
            {
                for (int i = 0; i < catTemp.OwnedFunctions.Count; i++)
                {
                    if ((currentLine >= catTemp.OwnedFunctions[i].startline) && (currentLine <= catTemp.OwnedFunctions[i].endline))
                    {
                        funName = catTemp.OwnedFunctions[i].FuncName;
                        fun = catTemp.OwnedFunctions[i];
                        break;
                    }
                }
            }

            // A caret outside every parsed function shows a message, resets isFxRun and opens
            // nothing.
            if (string.IsNullOrEmpty(funName))
            {
                MessageBox.Show("策略中无函数摘要！\n不能进行函数调试！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                isFxRun = false;
                return;
            }

            string funcname = string.Empty;
            // The pane title uses FuncMorphology when it is set, else FuncName, with " --" and
            // FuncDesc appended only for a non-empty description; name calc with description sum
            // gives "calc --sum".
            if (string.IsNullOrEmpty(fun.FuncMorphology))
            {
                funcname = fun.FuncName + (fun.FuncDesc == "" ? "" : " --" + fun.FuncDesc);
            }
            else
            {
                funcname = fun.FuncMorphology + (fun.FuncDesc == "" ? "" : " --" + fun.FuncDesc);
            }

            // The editing buttons stay disabled while the pane is open; the closing path above
            // re-enables them.
            setFxToolButtonEnabled(false);

            // The pane is built from the parsed category, the chosen function, its name and the
            // short file name of this editor's Lua file.
            FuncExecutionControl funExecutionControl = new FuncExecutionControl(catTemp, fun, funName, Path.GetFileName(this.LuaFileName));
            AddContentToLuaEditorTop(funExecutionControl, "函数调试器:" + funcname, 300);

            funExecutionControl.txtLuaScript.Visible = true;
            funExecutionControl.paramVector.Visible = true;

            //初始化执行窗口
            InitscintillaControl(funExecutionControl.txtLuaScript);
            InitAddAutocomplementList(funExecutionControl.txtLuaScript);
            funExecutionControl.txtLuaScript.Controls.Add(this.autoComplementList);

            // The main editor's background turns light grey while the pane is open, and focus goes
            // to the pane's script box.
            StrategyStudio.MainForms.MainForm.Instance.m_luaEditorControl.ScintillaControl.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            funExecutionControl.txtLuaScript.Focus();
            isFxRun = true;

            // A 2000 ms balloon tip lists the shortcut keys available in the debugger pane.
            StrategyStudio.MainForms.MainForm.Instance.ShowBalloonTip(2000, "提示", "在函数调试器窗口中，可以使用的快捷键有：运行F5,停止F6,关闭调试器F9,复制CTRL+C,粘贴CTRL+V，注释 CTRL+Q,取消注释CTRL+E,查找CTRL+F 等");
               
        }

        private void setFxToolButtonEnabled(bool bEnabled)
        {
            // A single flag drives the comment, uncomment, config, delete-line, delete-empty-line,
            // zoom and indent buttons plus the main form's edit menu item; it is called with false
            // when the debugger opens and true when it closes.
            tsbEditorConfig_Lua.Enabled = comment.Enabled = uncomment.Enabled = bEnabled;
            tsbDeleteLine.Enabled = btnDeleteEmptyLine.Enabled = bEnabled;
            ZoomIn.Enabled = ZoomOut.Enabled = zoom.Enabled = btnToLeft.Enabled = btnToRight.Enabled = bEnabled;

            StrategyStudio.MainForms.MainForm.Instance.EdittoolStripMenuItem1.Enabled = bEnabled;
        }

        /// <summary>
        /// 跳转到定义
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GotoDefineMenuItem1_Click(object sender, System.EventArgs e)
        {
            int currt = GetCurrentScintillaControl().NativeInterface.GetCurrentPos();

            string luaFileName = string.Empty;
            if (StrategyStudio.MainForms.MainForm.Instance.tabControl.SelectedTab.Control is LuaEditorControl)
            {
                luaFileName = ((LuaEditorControl)StrategyStudio.MainForms.MainForm.Instance.tabControl.SelectedTab.Control).LuaFileName;
            }
            // The caret's line must be non-empty and contain "(" or nothing happens.
            string content = GetCurrentScintillaControl().Lines.FromPosition(GetCurrentScintillaControl().CurrentPos).Text;
            if (content == string.Empty)
            {
                return;
            }
            if (!content.Contains("("))
            {
                return;
            }
            string findText = GetCurrentScintillaControl().GetWordFromPosition(GetCurrentScintillaControl().CurrentPos);
            // The call name comes from the text before the first "(": the part after "=" if
            // present, trimmed, then the second space-separated word if a space remains. "local x
            // = foo.bar(1)" gives foo.bar and "return foo(1)" gives foo.
            string temp = content.Split('(')[0];
            if (temp.Contains("="))
            {
                temp = temp.Split('=')[1];
            }

            temp = temp.TrimStart().TrimEnd();
            if (temp.Contains(" "))
            {
                temp = temp.Split(' ')[1];
            }

            // A dotted name is checked with FunctionTrasfor.FunctionExist, and only when that
            // returns "0" is just the part after the first dot kept, turning foo.bar into bar.
            if (temp.Contains("."))
            {
                FunTextService.FunctionTrasfor ft = new FunTextService.FunctionTrasfor();
                string exist = ft.FunctionExist(temp);
                if (exist == "0")
                {
                    temp = temp.Split('.')[1];
                }
            }

            // Leading hyphens are stripped from both candidates, so a name on a commented-out line
            // such as --foo still matches.
            temp = temp.TrimStart(new char[] { '-' });
            findText = findText.TrimStart(new char[] { '-' });

            string LuaFilepath = Path.GetDirectoryName(this.LuaFileName);
            Dictionary<string, Tools.requireclass> requirelualist = new Dictionary<string, Tools.requireclass>();
            // A require("LAPI") line is prepended to the editor text before collecting require
            // information, so LAPI is always among the files searched.
            Tools.GetRequireInfoFromContent(ref requirelualist, "require(\"LAPI\")\r\n" + ScintillaControltext, Path.GetDirectoryName(this.LuaFileName));
            //为LAPI前面添加
            requirelualist = Tools.ReviseGetRequireInfoFromContent(requirelualist, "require(\"LAPI\")\r\n" + ScintillaControltext);

            bool isfind = false;

            // The current file is searched first; a function whose name equals either the derived
            // name or the word at the caret moves the view to its FuncStartLine and selects that
            // line.
            Tools.CategoryNew catTemp = Tools.ExtractFromLua(ScintillaControltext);
            if (catTemp != null)
            {
                for (int i = 0; i < catTemp.OwnedFunctions.Count; i++)
                {
                    if (catTemp.OwnedFunctions[i].FuncName == temp || catTemp.OwnedFunctions[i].FuncName == findText)
                    {
                        isfind = true;
                        ScintillaControl.GoTo.Line(catTemp.OwnedFunctions[i].FuncStartLine);
                        ScintillaControl.Lines[catTemp.OwnedFunctions[i].FuncStartLine].Select();
                        break;
                    }
                }
            }

            if (isfind)
            {
                return;
            }
            string filename = string.Empty;
            // Otherwise each required file that exists is parsed in dictionary enumeration order,
            // and the first matching function ends the search.
            foreach (KeyValuePair<string, Tools.requireclass> var in requirelualist)
            {
                Tools.requireclass rc = var.Value;
                filename = rc.luafname;
                if (File.Exists(filename))
                {
                    catTemp = Tools.ExtractFromLua(Tools.GetTxtFileContent(filename));
                    if (catTemp != null)
                    {
                        for (int i = 0; i < catTemp.OwnedFunctions.Count; i++)
                        {
                            if (catTemp.OwnedFunctions[i].FuncName == temp || catTemp.OwnedFunctions[i].FuncName == findText)
                            {
                                isfind = true;
                                // SelTabPage opens and selects the file's tab, and DoEvents lets
                                // that tab switch be processed before the selected tab is read
                                // back.
                                SelTabPage(filename);
                                Application.DoEvents();
                                LuaEditorControl tempEditor = StrategyStudio.MainForms.MainForm.Instance.tabControl.SelectedTab.Control as LuaEditorControl;
                                // The main form's m_luaEditorControl is pointed at the newly
                                // selected editor before the definition line is shown in it.
                                StrategyStudio.MainForms.MainForm.Instance.m_luaEditorControl = tempEditor;
                                tempEditor.ScintillaControl.GoTo.Line(catTemp.OwnedFunctions[i].FuncStartLine);
                                tempEditor.ScintillaControl.Lines[catTemp.OwnedFunctions[i].FuncStartLine].Select();
                                break;
                            }
                        }
                    }
                    if (isfind)
                    {
                        break;
                    }
                }
            }

            if (!isfind)
            {
                // The message names the derived call name, not the word at the caret.
                MessageBox.Show(string.Format("未找到 {0}", temp), "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        public void SelTabPage(string luaFileName)
        {
            // OpenNewLuaFile is called first, then the tab list is searched for the file's tab.
            StrategyStudio.MainForms.MainForm.Instance.OpenNewLuaFile(luaFileName, Tools.IsSysLua(luaFileName), "");
            foreach (global::Crownwood.DotNetMagic.Controls.TabPage tabpageLua in StrategyStudio.MainForms.MainForm.Instance.tabControl.TabPages)
            {
                // The first tab whose title contains the file name as a substring is selected; it
                // receives this editor's guid, has its tool buttons enabled, and the main form's
                // stop and step menu items are enabled.
                if (tabpageLua.Title.Contains(Path.GetFileName(luaFileName)))
                {
                    tabpageLua.Selected = true;
                    (tabpageLua.Control as LuaEditorControl).GUID = this.guid;
                    (tabpageLua.Control as LuaEditorControl).SetToolButtonEnabled();
                    StrategyStudio.MainForms.MainForm.Instance.stopToolStripMenuItem.Enabled = true;
                    StrategyStudio.MainForms.MainForm.Instance.stepintoToolStripMenuItem.Enabled = true;
                    StrategyStudio.MainForms.MainForm.Instance.stepoutToolStripMenuItem.Enabled = true;
                    StrategyStudio.MainForms.MainForm.Instance.stepoverToolStripMenuItem.Enabled = true;
                    break;
                }
            }
        }

        public bool CheckFuncExistInFile(string luafilename, string findword)
        {
            string filecontent = Tools.GetTxtFileContent(luafilename);
            // At any line start (Multiline), the pattern accepts tabs then spaces, "function",
            // anything, findword, then a parenthesised part; "function M.calc(x)" matches findword
            // calc. findword is inserted unescaped, so any regex metacharacters in it act as
            // pattern syntax.
            string strpattern = "^(\\x09)*(\\x20)*function(.)*" + findword + ".*[(]+(\\w)*.*[)]+";
            MatchCollection rsList = System.Text.RegularExpressions.Regex.Matches(filecontent, strpattern, System.Text.RegularExpressions.RegexOptions.Multiline);
            // Any single match in the file is enough to return true.
            if (rsList.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获取策略require了多少个函数库列表
        /// </summary>
        /// <returns></returns>
        public string[] GetRequireLuaFileList()
        {
            string str;
            string tempstr;

            List<string> requireLuaFileList = new List<string>();
            string content = m_scintillaControl.Text;
            // The same require pattern used for the caret line is applied to the whole main editor
            // text, always the main editor rather than the resolved one.
            MatchCollection rsList = System.Text.RegularExpressions.Regex.Matches(content, "([\" \"].*|[\\s]*)require.*", RegexOptions.Multiline);

            if (rsList.Count > 0)
            {
                foreach (Match var in rsList)
                {
                    str = var.Value.ToString();
                    if (str.Contains("\""))
                    {
                        // The module name is the text after the first double quote, else after the
                        // first single quote; a match with neither is skipped.
                        tempstr = str.Split('"')[1];
                    }
                    else if (str.Contains("'"))
                    {
                        tempstr = str.Split('\'')[1];
                    }
                    else
                    {
                        continue;
                    }

                    // Each name is resolved with GetTrueRequireFileName; null or empty results are
                    // dropped and repeats are skipped, keeping first-seen order.
                    string filename = GetTrueRequireFileName(tempstr);
                    if (!string.IsNullOrEmpty(filename))
                    {
                        if (!requireLuaFileList.Contains(filename))
                        {
                            requireLuaFileList.Add(filename);
                        }
                    }
                }
            }

            // LAPI's file is always appended last, without the duplicate and empty checks applied
            // to the other entries.
            requireLuaFileList.Add(GetTrueRequireFileName("LAPI"));
            return requireLuaFileList.ToArray();
        }
    }
}
