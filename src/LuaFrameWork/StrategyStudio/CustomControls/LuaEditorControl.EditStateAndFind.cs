/*
 * Hosts a ScintillaNet editor for Lua scripts and keeps it in step with system configuration, the
 * control's own toolbar and context menu, and the main form's menus. Display settings (fold
 * margin, line numbers, colour scheme, Parse Lua button) are read from the System/LuaEditorConfig
 * group, and margin widths are written back so a save and a later load give the same layout. Every
 * selection change pushes the caret onto m_Stack4CursorPos for back navigation, then copies the
 * editor's undo, redo, clipboard and modified state into the button and menu Enabled flags.
 * Definition lookups build a regex for each target type and write it into the selected editor's
 * txtFind, whose TextChanged handler runs the search. That handler also sets FindReplace.Flags to
 * RegExp, and lblFind_Click resets it, which decides whether findNext and highlight-all search
 * with a .NET Regex or with plain text.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Text.RegularExpressions;

using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Docking;

using ScintillaNet;

using LuaMaker.AntlrParser;
using LuaMaker.AntlrParser.Struct;
using LuaMaker.LMDataObjects;
using LMDataObj = LuaMaker.LMDataObjects;

using DesignView.CustomControls;
using UserDesign.SMGui.Common;

using StrategyStudio.MainForms;

using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;


namespace StrategyStudio.CustomControls
{
    /// <summary>
    /// Lua编辑控件
    /// </summary>
    public partial class LuaEditorControl : BaseControl
    {
        /// <summary>
        /// 获取AppConfig下指定的Key-Value数据
        /// </summary>
        private void GetDisplayFolderFromAppConfig(ScintillaNet.Scintilla in_scintillaControl)
        {
            // Only the exact value "1" shows the fold margin. An empty string skips both branches
            // and leaves Margin2 as it was, and any other value hides it.
            String sLuaDisplayFolder = Tools.GetSysConfigItemValue("System/LuaEditorConfig", "IsDisplayFolder", "1");
            if (sLuaDisplayFolder != "")
            {
                if (sLuaDisplayFolder == "1")
                {
                    // Margin2 becomes a clickable 16-pixel symbol margin used for folding rather
                    // than for markers.
                    in_scintillaControl.Margins.Margin2.IsClickable = true;
                    in_scintillaControl.Margins.Margin2.IsFoldMargin = true;
                    in_scintillaControl.Margins.Margin2.IsMarkerMargin = false;
                    in_scintillaControl.Margins.Margin2.Width = 16;
                    in_scintillaControl.Margins.Margin2.Type = MarginType.Symbol;
                }
                else
                {
                    // Width 0 is what hides the margin. SaveIsDisplayFolder4AppConfig later reads
                    // this Width to decide what to store, so the width is the persisted state.
                    in_scintillaControl.Margins.Margin2.IsClickable = false;
                    in_scintillaControl.Margins.Margin2.IsFoldMargin = false;
                    in_scintillaControl.Margins.Margin2.IsMarkerMargin = false;
                    in_scintillaControl.Margins.Margin2.Width = 0;
                    in_scintillaControl.Margins.Margin2.Type = MarginType.Symbol;
                }
            }

            // Line numbers follow the same three-way rule: "1" shows Margin1, an empty string
            // changes nothing, and any other value collapses it to width 0.
            String sLuaDisplayLineNumber = Tools.GetSysConfigItemValue("System/LuaEditorConfig", "IsDisplayLineNumber", "1");
            if (sLuaDisplayLineNumber != "")
            {
                if (sLuaDisplayLineNumber == "1")
                {
                    // Margin1 becomes a 20-pixel number margin, and clicks on it toggle marker
                    // number 1. The hide branch sets the marker number back to 0.
                    in_scintillaControl.Margins.Margin1.Width = 20;
                    in_scintillaControl.Margins.Margin1.Type = MarginType.Number;
                    in_scintillaControl.Margins.Margin1.IsClickable = true;
                    in_scintillaControl.Margins.Margin1.AutoToggleMarkerNumber = 1;
                    in_scintillaControl.Margins.Margin1.IsFoldMargin = false;
                }
                else
                {
                    in_scintillaControl.Margins.Margin1.IsClickable = false;
                    in_scintillaControl.Margins.Margin1.AutoToggleMarkerNumber = 0;
                    in_scintillaControl.Margins.Margin1.Width = 0;
                }
            }

            // 获取AppConfig配置文件的:System/LuaEditorConfig/LuaEditorControlBackColor信息
            String strLuaEditorControlBackColor = Tools.GetSysConfigItemValue("System/LuaEditorConfig", "LuaEditorControlBackColor", "白");
            // Only "黑" selects the dark scheme. An empty string skips both schemes, and any other
            // value, including the "白" fallback, selects the light scheme.
            if (strLuaEditorControlBackColor != "")
            {
                if (strLuaEditorControlBackColor == "黑")
                {
                    in_scintillaControl.BackColor = Color.FromArgb(20, 20, 20);
                    in_scintillaControl.ForeColor = Color.FromArgb(255, 255, 255);
                    in_scintillaControl.Caret.CurrentLineBackgroundColor = Color.FromArgb(101, 101, 101);
                    in_scintillaControl.Selection.BackColor = Color.FromArgb(0, 140, 190);
                    // Sets the foreground colour of individual Scintilla style indexes as packed
                    // integers. Both schemes set the same six indexes, so switching schemes
                    // overwrites every one of them.
                    in_scintillaControl.NativeInterface.StyleSetFore(11, 11719221);
                    in_scintillaControl.NativeInterface.StyleSetFore(2, 7051197);
                    in_scintillaControl.NativeInterface.StyleSetFore(5, 65280);
                    in_scintillaControl.NativeInterface.StyleSetFore(10, 16777215);
                    in_scintillaControl.NativeInterface.StyleSetFore(6, 255);
                    in_scintillaControl.NativeInterface.StyleSetFore(4, 65535);
                }
                else
                {
                    // The light scheme sets the same properties as the dark one, so nothing from a
                    // previously applied dark scheme is left behind.
                    in_scintillaControl.BackColor = Color.FromArgb(255, 255, 255);
                    in_scintillaControl.ForeColor = Color.FromArgb(40, 40, 40);
                    in_scintillaControl.Selection.BackColor = Color.FromArgb(0, 140, 190);

                    in_scintillaControl.Caret.CurrentLineBackgroundColor = Color.FromArgb(255, 255, 200);

                    in_scintillaControl.NativeInterface.StyleSetFore(11, 0);
                    in_scintillaControl.NativeInterface.StyleSetFore(2, 32768);
                    in_scintillaControl.NativeInterface.StyleSetFore(5, 16711680);
                    in_scintillaControl.NativeInterface.StyleSetFore(10, 14724);
                    in_scintillaControl.NativeInterface.StyleSetFore(6, 255);
                    in_scintillaControl.NativeInterface.StyleSetFore(4, 255);
                }
            }

            // 获取AppConfig配置文件的:System/LuaEditorConfig/IsDisplayLuaStuctureAndAst信息
            String bIsDisplayLuaStuctureAndAst = Tools.GetSysConfigItemValue("System/LuaEditorConfig", "IsDisplayLuaStuctureAndAst", "0");
            // The Parse Lua toolbar button stays disabled only for the exact value "0". Any other
            // value, including an empty one, enables it.
            if (bIsDisplayLuaStuctureAndAst == "0")
            {
                // 菜单项Parse Lua=解析Lua
                this.tsbParseLua.Enabled = false;
            }
            else
            {
                // 菜单项Parse Lua=解析Lua
                this.tsbParseLua.Enabled = true;
            }
        }

        #region Undo & Redo

        /// <summary>
        /// 更新 Undo and Redo
        /// </summary>
        private void updateUndoRedo()
        {
            // When nothing is left to undo, the document counts as unmodified. IsModified is
            // cleared before saveToolStripButton reads it, so undoing back to the loaded text also
            // disables Save.
            this.undoToolStripButton.Enabled = this.CanUndo();
            if (!this.undoToolStripButton.Enabled)
            {
                this.IsModified = false;
            }

            // Redo, Save and Select All are then taken from the editor state, with Save following
            // IsModified as just adjusted.
            this.redoToolStripButton.Enabled = this.CanRedo();

            this.saveToolStripButton.Enabled = this.IsModified;

            this.tsbtnSelectAll_Lua.Enabled = this.CanSelectAll();

            // Copies the toolbar state onto the main form's menu items. Exceptions are swallowed,
            // so the local toolbar update still takes effect when the main form or its items
            // cannot be reached.
            try
            {
                MainForm.Instance.UnDoMenuItem.Enabled = this.undoToolStripButton.Enabled;
                MainForm.Instance.RedoMenuItem.Enabled = this.redoToolStripButton.Enabled;
                MainForm.Instance.saveToolStripMenuItem.Enabled = this.saveToolStripButton.Enabled;
                MainForm.Instance.SelectAllMenuItem.Enabled = this.tsbtnSelectAll_Lua.Enabled;
            }
            catch
            {
                ;
            }
        }

        #endregion

        /// <summary>
        /// Stores the font as "family;size", for example a 10.5-point Consolas font becomes
        /// "Consolas;10.5".
        /// </summary>
        private void SaveFont4AppConfig(System.Drawing.Font font4Save)
        {
            string strFont = string.Empty;
            strFont = font4Save.FontFamily.Name;
            strFont += ";" + font4Save.Size.ToString();

            Tools.SetSysConfigItemValue("System/LuaEditorConfig", "LuaEditorFont", strFont);
        }

        /// <summary>
        /// 将是否显示行号信息保存到App.Config中去
        /// </summary>
        private void SaveIsDisplayLineNumber4AppConfig()
        {
            // The value is taken from Margin1, where display settings load line numbers.
            string strIsDisplayLineNumber = "0";
            // A visible number margin is stored as "1" and a hidden one as "0", which matches the
            // "1" check in GetDisplayFolderFromAppConfig so the setting survives a round trip.
            if (this.m_scintillaControl.Margins.Margin1.Width > 0)
                strIsDisplayLineNumber = "1";

            Tools.SetSysConfigItemValue("System/LuaEditorConfig", "IsDisplayLineNumber", strIsDisplayLineNumber);
        }

        /// <summary>
        /// 将是否显示折叠菜单托拉过信息保存到App.Config中去
        /// </summary>
        private void SaveIsDisplayFolder4AppConfig()
        {
            // Stores the fold margin state the same way, with "1" when Margin2 has any width and
            // "0" otherwise.
            string strIsDisplayFolder = "0";
            // The value is taken from Margin2, where display settings load folding.
            if (this.m_scintillaControl.Margins.Margin2.Width > 0)
                strIsDisplayFolder = "1";

            Tools.SetSysConfigItemValue("System/LuaEditorConfig", "IsDisplayFolder", strIsDisplayFolder);
        }

        /// <summary>
        /// 保存当前光标的位置信息，方便定位功能
        /// </summary>
        private void SaveCursorPos()
        {
            #region 缓存光标定位处理
            // The caret position is pushed only when it differs from the top of the stack, so
            // repeated selection events at one spot add no duplicates. For example, with the stack
            // [0, 120], a caret at 120 pushes nothing, and a caret at 300 gives [0, 120, 300].
            if (m_Stack4CursorPos.Count > 0)
            {
                if (this.m_scintillaControl.CurrentPos != m_Stack4CursorPos.Peek())
                {
                    m_Stack4CursorPos.Push(this.m_scintillaControl.CurrentPos);
                }
            }
            else
            {
                m_Stack4CursorPos.Push(this.m_scintillaControl.CurrentPos);
            }

            // After the push the stack is never empty, so this only turns the Previous button on
            // the first time it is needed.
            if (m_Stack4CursorPos.Count > 0 && this.tsbLocPrev.Enabled == false)
            {
                this.tsbLocPrev.Enabled = true;
            }
            #endregion
        }

        /// <summary>
        /// 在Lua脚本中添加“require”脚本语句
        /// </summary>
        /// <param name="fileName">Lua文件名称</param>
        public void AddRequireFile(string fileName)
        {
            // The names api, sealed, lapi and lapi_nogw are compared case-insensitively and never
            // get a require line. Empty names are ignored as well.
            if (fileName.ToLower() == "api" || fileName.ToLower() == "sealed"
                || fileName.ToLower() == "lapi" || fileName.ToLower() == "lapi_nogw"
                || string.IsNullOrEmpty(fileName))
            {
                return;
            }

            {
                string strRequireExpr = "require(\"" + fileName + "\")";
                // Nothing is inserted when Cat.RequireList already holds the name. Otherwise the
                // statement is inserted at position 0, so the newest require ends up on the first
                // line, for example require("util") followed by a newline.
                if (this.Cat.RequireList.Contains(fileName))
                {
                }
                else
                {
                    this.m_scintillaControl.InsertText(0, strRequireExpr + "\n");
                }
            }
        }

        /// <summary>
        /// 获取第一个匹配文本处的整个匹配文本
        /// </summary>
        /// <param name="matchText">匹配文本</param>
        /// <returns></returns>
        public string GetFirstMatchRangeText(string matchText)
        {
            // matchText is treated as a regex pattern with Multiline set, so an invalid pattern
            // makes the Regex constructor throw ArgumentException.
            StringBuilder sb = new StringBuilder();
            Regex regex = new Regex(matchText, RegexOptions.Multiline);

            ScintillaNet.Range matchRange = this.m_scintillaControl.FindReplace.Find(regex);
            if (matchRange != null)
            {
                // Appends the full text of every line the match touches, from its starting line to
                // its ending line, so text before and after the match on those lines is included.
                // Returns an empty string when nothing matches.
                for (int i = matchRange.StartingLine.Number; i <= matchRange.EndingLine.Number; i++)
                {
                    sb.Append(this.m_scintillaControl.Lines[i].Text);
                }
                return sb.ToString();
            }

            return sb.ToString();
        }


        /// <summary>
        /// 清空定位的位置栈
        /// </summary>
        public void ResetCursorPosData()
        {
            // 清空定位的信息
            {
                // Empties both the back stack and the forward stack and disables both navigation
                // buttons. Position 0 is then pushed as a base entry, which SaveCursorPos compares
                // against.
                this.m_Stack4CursorPos.Clear();
                this.m_Stack4CursorPos_Next.Clear();
                this.tsbLocNext.Enabled = false;

                this.tsbLocPrev.Enabled = false;
                m_Stack4CursorPos.Push(0);
            }
        }
        #region Helper
        /// <summary>
        /// 设置程序各工具栏按钮的可用状态
        /// </summary>
        public void scintillaControl_SelectionChanged(object sender, EventArgs e)
        {
            #region 缓存光标定位处理
            // The caret is recorded before the buttons are refreshed, so each selection change
            // leaves a navigation entry.
            SaveCursorPos();
            #endregion

            setButtonStatus(null, null);
        }

        /// <summary>
        /// Each toolbar button shares one Enabled value with its matching context-menu item (the
        /// tsmi fields). The main-form items are then copied from those menu items.
        /// </summary>
        private void setButtonStatus(object sender, EventArgs e)
        {
            #region ToolsBar部分
            //撤消
            this.undoToolStripButton.Enabled = this.tsmiUndo.Enabled = this.CanUndo();
            //重做
            this.redoToolStripButton.Enabled = this.tsmiRedo.Enabled = this.CanRedo();
            //保存
            this.saveToolStripButton.Enabled = this.tsmiSave.Enabled = this.IsModified;
            //剪切
            this.tsbtnCut_Lua.Enabled = this.tsmiCut.Enabled = this.CanCut();
            //复制
            this.tsbtnCopy_Lua.Enabled = this.tsmiCopy.Enabled = this.CanCopy();
            //粘贴       
            this.tsbtnPaste_Lua.Enabled = this.tsmiPaste.Enabled = this.CanPaste();
            //全选
            this.tsbtnSelectAll_Lua.Enabled = this.tsmiSelectAll.Enabled = this.CanSelectAll();
            #endregion


            #region 主窗体菜单部分
            // Find, Replace and Go To Line are always enabled while an editor is refreshing its
            // state. As in updateUndoRedo, a failure to reach the main form is ignored.
            try
            {
                MainForm.Instance.UnDoMenuItem.Enabled = this.tsmiUndo.Enabled;
                MainForm.Instance.RedoMenuItem.Enabled = this.tsmiRedo.Enabled;
                MainForm.Instance.saveToolStripMenuItem.Enabled = this.tsmiSave.Enabled;
                MainForm.Instance.CutMenuItem.Enabled = this.tsmiCut.Enabled;
                MainForm.Instance.CopyMenuItem.Enabled = this.tsmiCopy.Enabled;
                MainForm.Instance.PasteMenuItem.Enabled = this.tsmiPaste.Enabled;
                MainForm.Instance.DelMenuItem.Enabled = this.tsmiSelectAll.Enabled;
                MainForm.Instance.SelectAllMenuItem.Enabled = this.tsmiSelectAll.Enabled;
                MainForm.Instance.FindMenuItem.Enabled = true;
                MainForm.Instance.ReplaceMenuItem.Enabled = true;
                MainForm.Instance.GotoLineMenuItem.Enabled = true;
            }
            catch
            {
                ;
            }
            #endregion
        }

        /// <summary>
        /// 设置该页的Tool工具栏显示状态
        /// </summary>
        public void SetToolButtonEnabled()
        {
            // Refreshes the edit states first, then applies toolbar visibility. A group is shown
            // only when its MenuItemVisible value is exactly "1".
            setButtonStatus(null, null);

            {
                // 调试ToolBar菜单项
                bool toolDebugSet = Tools.GetSysConfigItemValue("System/MenuItemVisible", "DebugSet", "1") == "1";
                this.SetDebugSetToolBarVisible(toolDebugSet);

                // 编辑ToolBar菜单项
                bool toolEditSet = Tools.GetSysConfigItemValue("System/MenuItemVisible", "EditSet", "1") == "1";
                this.SetEditSetToolBarVisible(toolEditSet);

                // 文件ToolBar菜单项
                bool toolFileSet = Tools.GetSysConfigItemValue("System/MenuItemVisible", "FileSet", "1") == "1";
                this.SetFileSetToolBarVisible(toolFileSet);
            }

            #region Stop\StepInto\StepOut\StepOver\Run菜单项的可用性 脚本是否处于调试状态，则该菜单为不可用
            try
            {
                // Goes through every editor tab and picks the one whose GUID matches
                // MainForm.Instance.GUID. Its stop, step and add-watch buttons are enabled only
                // while MainForm.Instance.LuaScript is non-empty. Other editors are left as they
                // are, and run is not touched here.
                foreach (Crownwood.DotNetMagic.Controls.TabPage tPage in MainForm.Instance.tabControl.TabPages)
                {
                    if (tPage.Control is LuaEditorControl)
                    {
                        LuaEditorControl tController = tPage.Control as LuaEditorControl;

                        // 用于绑定事件
                        if (tController.GUID.ToString() == MainForm.Instance.GUID
                            && MainForm.Instance.GUID != null
                            && MainForm.Instance.GUID != ""
                            )
                        {
                            if (MainForm.Instance.LuaScript != "")
                            {
                                tController.stop.Enabled = true;
                                tController.stepinto.Enabled = true;
                                tController.stepout.Enabled = true;
                                tController.stepover.Enabled = true;
                                tController.addwatch.Enabled = true;
                            }
                            else
                            {
                                tController.stop.Enabled = false;
                                tController.stepinto.Enabled = false;
                                tController.stepout.Enabled = false;
                                tController.stepover.Enabled = false;
                                tController.addwatch.Enabled = false;
                            }
                        }
                    }
                }
            }
            catch
            {
                ;
            }
            #endregion

        }


        /// <summary>
        /// 调试ToolBar菜单项
        /// </summary>
        /// <param name="invalue">true则可见，或false则不可见</param>
        public void SetDebugSetToolBarVisible(bool invalue)
        {
            // Shows or hides the whole debug group, including run, whose Enabled state this file
            // never changes.
            stop.Visible = invalue;
            stepinto.Visible = invalue;
            stepout.Visible = invalue;
            stepover.Visible = invalue;
            run.Visible = invalue;
        }

        /// <summary>
        /// 编辑ToolBar菜单项
        /// </summary>
        /// <param name="invalue">true则可见，或false则不可见</param>
        public void SetEditSetToolBarVisible(bool invalue)
        {
            // Shows or hides the five edit buttons. Select All is not part of this group.
            this.undoToolStripButton.Visible = invalue;
            this.redoToolStripButton.Visible = invalue;
            this.tsbtnCut_Lua.Visible = invalue;
            this.tsbtnCopy_Lua.Visible = invalue;
            this.tsbtnPaste_Lua.Visible = invalue; ;
        }

        /// <summary>
        /// 文件ToolBar菜单项
        /// </summary>
        /// <param name="invalue">true则可见，或false则不可见</param>
        public void SetFileSetToolBarVisible(bool invalue)
        {
            // The file group holds only the Save button.
            this.saveToolStripButton.Visible = invalue;
        }

        #region CanXXX
        /// <summary>
        /// 是否允许解析语法
        /// </summary>
        /// <returns>true则为允许，反之false</returns>
        public bool CanParseLua()
        {
            // Parsing is allowed only when IsDisplayLuaStuctureAndAst is exactly "1". An empty or
            // missing value returns false.
            if (Tools.GetSysConfigItemValue("System/LuaEditorConfig", "IsDisplayLuaStuctureAndAst", "0") != "1")
            {
                return false;
            }

            return true;
        }

        public bool CanUndo()
        {
            return this.m_scintillaControl.UndoRedo.CanUndo;
        }

        public bool CanRedo()
        {
            return this.m_scintillaControl.UndoRedo.CanRedo;
        }

        public bool CanCut()
        {
            // Cut and Copy both need a selection of at least one character.
            return this.m_scintillaControl.Selection.Length > 0;
        }

        public bool CanCopy()
        {
            return this.m_scintillaControl.Selection.Length > 0;
        }

        public bool CanPaste()
        {
            return this.m_scintillaControl.Clipboard.CanPaste;
        }

        public bool CanSelectAll()
        {
            // Returns false only for null Text, so an empty document still allows Select All.
            if (this.m_scintillaControl.Text == null)
            {
                return false;
            }
            return true;
        }
        #endregion
        #endregion

        #region Delete
        /// <summary>
        /// 响应删除按钮事件
        /// </summary>
        public void btnDelete_Click(object sender, EventArgs e)
        {
            // Finds the line that holds the caret. When it is a collapsed fold header, a message
            // asks the user to expand it and no deletion happens.
            Line line = this.m_scintillaControl.Lines.FromPosition(this.m_scintillaControl.CurrentPos);
            if (line.IsFoldPoint && !line.FoldExpanded)
            {
                MessageBox.Show("请展开后再继续操作！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Otherwise deletes the character before the caret, which is the same command as
            // Backspace.
            this.m_scintillaControl.Commands.Execute(BindableCommand.DeleteBack);
        }
        #endregion

        /// <summary>
        /// 编辑器文本内容的操作
        /// </summary>
        public string CodeText
        {
            // Returns the editor text as it currently stands.
            get
            {
                return m_scintillaControl.Text;
            }

            set
            {
                // The undo buffer is emptied after the text is assigned, so undo cannot bring back
                // the previous content. The buttons are refreshed afterwards so Undo and Save
                // reflect the new state.
                this.m_scintillaControl.Text = value;
                this.m_scintillaControl.UndoRedo.EmptyUndoBuffer();

                this.SetToolButtonEnabled();
            }
        }


        #region 按Definition Location定位协议

        /// <summary>
        /// 查找被调用的函数，包括系统函数和Lua自定义函数
        /// </summary>        
        public void FindCalledFunction(LMDataObj.LuaAnalysis.TargetType targetType, string parentObjName, string funcName)
        {
            // Searches for parentObjName through Locate in find-box mode (flag 1), so
            // txtFind_TextChanged performs the search and this call does not use the returned
            // range.
            Locate(targetType, parentObjName, 1);
        }

        /// <summary>
        /// 定位至关键字处
        /// </summary>
        ///<param name="text">定位关键字</param>
        ///<param name="isFromLuaStructureTree">是否来源于双击LuaStructureTree</param>
        /// <returns>Range</returns>
        private Range Locate(LMDataObj.LuaAnalysis.TargetType targetType, string text, int isFromLuaStructureTree)
        {
            // Stays null when text is empty or in find-box mode. A target type with no branch
            // below leaves the pattern empty.
            Range matchRange = null;

            //拼正则表达式
            string strRegexExpr = string.Empty;
            if (string.IsNullOrEmpty(text))
            {
                return matchRange;
            }

            // text goes into each pattern unescaped, so any regex metacharacters in it take
            // effect. With _OnEventTimer and "T1", for example, the pattern is
            // _OnEventTimer\(.*"T1".
            if (targetType == LuaAnalysis.TargetType._DefineEventObject)
            {
                strRegexExpr = @"_DefineEventObject" + @"\s+" + text;
            }
            else if (targetType == LuaAnalysis.TargetType._OnEventDefined)
            {
                strRegexExpr = @"_OnEventDefined\(" + @"\s*" + text;
            }
            else if (targetType == LuaAnalysis.TargetType._OnEventTimer)
            {
                strRegexExpr = @"_OnEventTimer\(" + @".*" + "\"" + text + "\"";
            }
            else if (targetType == LuaAnalysis.TargetType.function)
            {
                // Matches a line that starts with optional tabs and spaces, then function, then
                // the name somewhere after it, and then a parenthesised part.
                strRegexExpr = @"^(\x09)*(\x20)*function(.)*" + text + ".*" + @"[(]+(\w)*.*[)]+";
            }
            else if (targetType == LuaAnalysis.TargetType._OnCommonData)
            {
                // Accepts the name either as the first quoted argument or after dataName =, so
                // both _OnCommonData("Px") and _OnCommonData( dataName = "Px") match.
                strRegexExpr = @"_OnCommonData\s*\(" + "(\\s*|\\s*dataName\\s*=\\s*)\"" + text + "\"";
            }
            else if (targetType == LuaAnalysis.TargetType._OnDynamicData)
            {
                // Like _OnCommonData, but an optional single underscore may come before dataName.
                // The next two branches follow the same form, with _PriceName as the key for
                // prices.
                strRegexExpr = @"_OnDynamicData\s*\(" + "(\\s*|\\s*_{0,1}dataName\\s*=\\s*)\"" + text + "\"";
            }
            else if (targetType == LuaAnalysis.TargetType._OnEventExecution)
            {
                strRegexExpr = @"_OnEventExecution\s*\(" + "(\\s*|\\s*_{0,1}dataName\\s*=\\s*)\"" + text + "\"";
            }
            else if (targetType == LuaAnalysis.TargetType._OnEventPrice)
            {
                strRegexExpr = @"_OnEventPrice\s*\(" + "(\\s*|\\s*_{0,1}_PriceName\\s*=\\s*)\"" + text + "\"";
            }

            // Works on the editor in the currently selected tab, which need not be this instance.
            var tTabPage = MainForm.Instance.tabControl.SelectedTab;
            var tLuaEditorControl = tTabPage.Control as LuaEditorControl;

            // The find box is cleared first because a TextBox raises TextChanged only when its
            // text changes. Re-entering the same pattern therefore still starts a new search.
            if (isFromLuaStructureTree == 1)
            {
                tLuaEditorControl.txtFind.Text = "";
                tLuaEditorControl.txtFind.Text = strRegexExpr;
            }
            else
            {
                // Any other flag value runs the regex over the whole text. Every match moves the
                // caret, so the final selection and the returned range belong to the last match.
                MatchCollection matchList = System.Text.RegularExpressions.Regex.Matches(tLuaEditorControl.ScintillaControl.Text, strRegexExpr
                    , RegexOptions.Multiline);

                if (matchList.Count > 0)
                {
                    int startPos, line;
                    foreach (Match match in matchList)
                    {
                        string strMatchValue = match.Value.ToString();
                        startPos = match.Index;

                        try
                        {
                            line = Regex.Split(tLuaEditorControl.ScintillaControl.Text.Substring(0, startPos), @"\r\n").Length - 1;
                            tLuaEditorControl.ScintillaControl.GoTo.Line(line);
                            tLuaEditorControl.ScintillaControl.Lines[line].Select();
                            matchRange = tLuaEditorControl.ScintillaControl.Selection.Range;
                        }
                        catch
                        {
                            ;
                        }
                    }
                }
            }

            return matchRange;
        }

        public void SetLoadingIconStatus(bool isLoading)
        {
        }

        /// <summary>
        /// 查找文本内容，包括Lua文本和Lua编辑器文本
        /// </summary>
        public void FindTextContent(LMDataObj.LuaAnalysis.TargetType targetType, string text)
        {
            // Dispatches on the target type. None returns at once, GlobalData goes to
            // LocateGlobalData, the listed event and function types go to Locate in find-box mode,
            // and every other type does nothing.
            if (targetType == LMDataObj.LuaAnalysis.TargetType.None)
            {
                return;
            }
            else if (targetType == LuaAnalysis.TargetType.GlobalData)
            {
                LocateGlobalData(text);
            }
            else if (targetType == LMDataObj.LuaAnalysis.TargetType._DefineEventObject
                || targetType == LMDataObj.LuaAnalysis.TargetType._OnEventDefined
                || targetType == LMDataObj.LuaAnalysis.TargetType._OnCommonData
                || targetType == LMDataObj.LuaAnalysis.TargetType._OnEventTimer
                || targetType == LMDataObj.LuaAnalysis.TargetType._OnDynamicData
                || targetType == LuaAnalysis.TargetType._OnEventExecution
                || targetType == LuaAnalysis.TargetType._OnEventPrice
                || targetType == LuaAnalysis.TargetType.function)
            {
                Locate(targetType, text, 1);
            }
        }

        /// <summary>
        /// 定位全局变量值，找到赋值语句
        /// </summary>
        /// <param name="text"></param>
        private void LocateGlobalData(string text)
        {
            // Matches an assignment at the start of a line after optional tabs and spaces. For
            // example, gCount produces a pattern that matches "  gCount = 5".
            text = @"^(\x09)*(\x20)*" + text + @"\x20*=.*";//正则表达式：(\x09:Tab键;\x20:空格) 

            // This editor's caret goes to the first line before the pattern is written into the
            // selected editor's find box, whose TextChanged handler runs the search.
            m_scintillaControl.GoTo.Line(0);

            var tTabPage = MainForm.Instance.tabControl.SelectedTab;
            var tLuaEditorControl = tTabPage.Control as LuaEditorControl;

            tLuaEditorControl.txtFind.Text = text;
        }


        #endregion

        #region 查找光标所在的单词
        private string GetWordFromCursor()
        {
            // Returns the word at the caret, or an empty string when the editor returns null.
            string strText = m_scintillaControl.GetWordFromPosition(m_scintillaControl.CurrentPos);
            if (strText != null)
            {
                return strText;
            }

            return string.Empty;
        }
        #endregion

        #region 获取目标类型

        /// <summary>
        /// 获取目标类型
        /// </summary>
        /// <param name="objectName"></param>
        /// <returns></returns>
        public LMDataObj.LuaAnalysis.TargetType GetTargetType(string objectName)
        {
            // Needs a completed parse. Without one the user is told to parse first, and None is
            // returned.
            if (!LMDataObj.LuaAnalysis.GetInstance().IsLuaParsed())
            {
                MessageBox.Show("还没有语法信息，请先解析Lua", "提示");
                return LMDataObj.LuaAnalysis.TargetType.None;
            }

            // The structure set is chosen by the bare file name of the selected tab's editor. A
            // name with no entry in StructSetDic makes the dictionary indexer throw
            // KeyNotFoundException.
            string luaFileName = Path.GetFileName(((LuaEditorControl)MainForm.Instance.tabControl.SelectedTab.Control).m_LuaFileName);
            //判断所选择的文本是不是自定义函数名
            foreach (FunctionDef item in LMDataObj.LuaAnalysis.GetInstance().StructSetDic[luaFileName].Functions)
            {
                // Categories are checked in order: functions, global data, event objects, common
                // data, dynamic data, timers and defined events. The first case-insensitive match
                // wins, so a name that is both a function and a global is reported as a function.
                if (item._funName.ToLower() == objectName.ToLower())
                {
                    return LMDataObj.LuaAnalysis.TargetType.function;
                }
            }

            //判断所选择的文本是不是全局变量
            foreach (GlobalDataDef item in LMDataObj.LuaAnalysis.GetInstance().StructSetDic[luaFileName].DefineGlobalDatas)
            {
                if (item._globalDataID.ToLower() == objectName.ToLower())
                {
                    return LMDataObj.LuaAnalysis.TargetType.GlobalData;
                }
            }

            //判断所选择的文本是不是_DefineEventObject
            foreach (EventDef item in LMDataObj.LuaAnalysis.GetInstance().StructSetDic[luaFileName].DefineEvts)
            {
                if (item._eventID.ToLower() == objectName.ToLower())
                {
                    return LMDataObj.LuaAnalysis.TargetType._DefineEventObject;
                }
            }

            //判断所选择的文本是不是_OnCommonData
            foreach (OnCommonDataDef item in LMDataObj.LuaAnalysis.GetInstance().StructSetDic[luaFileName].DefineOnCommonDatas)
            {
                if (item._onCommonDataID.ToLower() == objectName.ToLower())
                {
                    return LMDataObj.LuaAnalysis.TargetType._OnCommonData;
                }
            }

            foreach (OnDynamicDataDef item in LMDataObj.LuaAnalysis.GetInstance().StructSetDic[luaFileName].DefineOnDynamicDatas)
            {
                if (item._onDynamicDataID.ToLower() == objectName.ToLower())
                {
                    return LMDataObj.LuaAnalysis.TargetType._OnDynamicData;
                }
            }

            //判断所选择的文本是不是_OnEventTimer
            foreach (OnEventTimerDef item in LMDataObj.LuaAnalysis.GetInstance().StructSetDic[luaFileName].DefineOnEventTimers)
            {
                if (item.TimerName.ToLower() == objectName.ToLower())
                {
                    return LMDataObj.LuaAnalysis.TargetType._OnEventTimer;
                }
            }

            //判断所选择的文本是不是_OnEventDefined
            foreach (OnEventDef item in LMDataObj.LuaAnalysis.GetInstance().StructSetDic[luaFileName].DefineOnEvts)
            {
                if (item._onEventID.ToLower() == objectName.ToLower())
                {
                    return LMDataObj.LuaAnalysis.TargetType._OnEventDefined;
                }
            }

            return LMDataObj.LuaAnalysis.TargetType.None;
        }
        #endregion

        #region 每个控件右键 --查找所有引用
        /// <summary>
        /// 每个控件右键 --查找所有引用
        /// </summary>
        private void FindAllReferenceMenuItem_Click(object sender, EventArgs e)
        {
            // The bottom panel is created first, whatever the word under the caret turns out to
            // be.
            MainForm.Instance.CreateBottomControl();

            string strWord = this.GetWordFromCursor();
            var targetType = this.GetTargetType(strWord);
            // Only functions and event objects get a reference list. Any other type leaves the
            // panel without new results.
            if (targetType == LMDataObj.LuaAnalysis.TargetType.function
                || targetType == LMDataObj.LuaAnalysis.TargetType._DefineEventObject)
            {
                List<FunctionReference> refDefList = null;
                if (targetType == LMDataObj.LuaAnalysis.TargetType.function)
                {
                    //查找该文本
                    refDefList = LMDataObj.LuaAnalysis.GetInstance().FindAllFunctionReference(strWord);
                }

                if (targetType == LMDataObj.LuaAnalysis.TargetType._DefineEventObject)
                {
                    //查找该文本
                    refDefList = LMDataObj.LuaAnalysis.GetInstance().FindAllEventReference(strWord);
                }

                // The target type, name and list are handed to the references control before it
                // redraws its grid and the panel is prepared and shown.
                MainForm.Instance.funcAllRefControl.TheTargetType = targetType;
                MainForm.Instance.funcAllRefControl.TheFuncName = strWord;
                MainForm.Instance.funcAllRefControl.FunctionRefDefList = refDefList;
                MainForm.Instance.funcAllRefControl.RefreshAllRefDgv();

                MainForm.Instance.PrepareBottomControl();

                MainForm.Instance.ShowFuncAllRefControl();
                MainForm.Instance.funcAllRefControl.Select();
                if (refDefList.Count == 0)
                {
                    MainForm.Instance.funcAllRefControl.RefreshAllRefDgv();
                }
            }
        }
        #endregion

        #region 实现全部查找
        private void tsmiFindAll_Click(object sender, EventArgs e)
        {
            string strFindText = this.GetWordFromCursor();
            if (strFindText == string.Empty)
            {
                return;
            }

            // Searches for the word at the caret as a whole, case-sensitive word. The ranges found
            // go to the main form together with this file's name.
            SearchFlags searchFlags = SearchFlags.WholeWord | SearchFlags.MatchCase;
            List<Range> rangeList = this.m_scintillaControl.FindReplace.FindAll(strFindText, searchFlags);
            MainForm.Instance.FindReplace_FindInFileResults(this.m_LuaFileName, rangeList);
        }
        #endregion

        #region 重载基类接口
        public override void ReSet()
        {
            // Clears the text and the undo history and refreshes the undo and redo controls.
            // Finally the control is marked unmodified so Save stays off.
            base.ReSet();
            this.m_scintillaControl.Text = String.Empty;
            this.m_scintillaControl.UndoRedo.EmptyUndoBuffer();
            this.setUndoRedoEnadbe();
            this.IsModified = false;
        }
        #endregion

        #region 查找功能

        public void txtFind_TextChanged(object sender, EventArgs e)
        {
            // Each edit first restores the normal background, so a red box from an earlier failed
            // search is cleared.
            this.txtFind.BackColor = SystemColors.Window;

            if (this.txtFind.Text == string.Empty)
            {
                return;
            }

            // The label switches to the clear action, and clicking it runs lblFind_Click.
            this.lblFind.Text = "清除查找";

            if (this.m_scintillaControl == null)
            {
                return;
            }

            Range matchRange = null;
            Regex regex = null;

            // Setting RegExp here persists, and it is what makes findNext and highlight-all search
            // in regex mode later on.
            this.m_scintillaControl.FindReplace.Flags = SearchFlags.RegExp;

            // Tries the editor's own regex search first. Only when that misses is the text
            // compiled as a .NET Regex and searched again.
            matchRange = this.m_scintillaControl.FindReplace.Find(txtFind.Text, true);
            if (matchRange != null)
            {
                matchRange.Select();
                moveFormAwayFromSelection(matchRange);
            }
            else
            {
                this.m_scintillaControl.FindReplace.Flags = SearchFlags.RegExp;

                //需要把text文本转成正则表达式
                try
                {
                    regex = new Regex(txtFind.Text, RegexOptions.Multiline);
                }
                catch (ArgumentException)
                {
                    // A pattern .NET cannot compile turns the box red and stops the search.
                    this.txtFind.BackColor = Color.Tomato;
                    return;
                }

                matchRange = this.m_scintillaControl.FindReplace.Find(regex, true);
                if (matchRange != null)
                {
                    matchRange.Select();
                    moveFormAwayFromSelection(matchRange);
                }
                else
                {
                    // When both searches miss, the box turns red and the selection is cleared.
                    this.txtFind.BackColor = Color.Tomato;

                    this.m_scintillaControl.Selection.SelectNone();
                }
            }

            // In tree-navigation mode, a second search runs from the start of the match to the end
            // of the text. It looks for the selected tree node's text at a word boundary, so the
            // caret lands on the name itself rather than on the start of the matched line.
            if (XmlHandler.GetInstance4XML().UserGotoLuaProg == 1 && matchRange != null)
            {
                string strRegexExpr = @"\b" + MainForm.Instance.luaStructureTreeControl.luaStructureTreeView.SelectedNode.Text;
                regex = new Regex(strRegexExpr, RegexOptions.Multiline);

                Range startSearchingAtRange = new Range(matchRange.Start, this.m_scintillaControl.TextLength, this.m_scintillaControl);
                Range matchRange2 = null;
                matchRange2 = this.m_scintillaControl.FindReplace.Find(startSearchingAtRange, regex, true);
                if (matchRange2 != null)
                {
                    matchRange2.Select();
                    moveFormAwayFromSelection(matchRange2);
                }
                else
                {
                    this.m_scintillaControl.Selection.SelectNone();
                }
            }

        }

        private void lblFind_Click(object sender, EventArgs e)
        {
            // Clearing the text exits TextChanged early, so the reset takes place here instead.
            this.lblFind.Text = "查找";
            this.txtFind.Text = "";

            // Flags go back to Empty so findNext and highlight-all search plain text again.
            // Tree-navigation mode is switched off, highlights are removed and focus returns to
            // the editor.
            this.m_scintillaControl.FindReplace.Flags = SearchFlags.Empty;
            XmlHandler.GetInstance4XML().UserGotoLuaProg = 0;
            btnClearHighlights_Click(null, null);
            this.m_scintillaControl.Select();
        }


        private void brnPrevious_Click(object sender, EventArgs e)
        {
            this.findPrevious();
        }


        private void btnClearHighlights_Click(object sender, EventArgs e)
        {
            if (this.m_scintillaControl == null)
            {
                return;
            }

            // Removes the highlight indicators and deletes the find marker from every line.
            this.m_scintillaControl.FindReplace.ClearAllHighlights();
            this.m_scintillaControl.Markers.DeleteAll(this.m_scintillaControl.FindReplace.Marker);
        }

        private void btnHighlightAll_Click(object sender, EventArgs e)
        {
            if (this.txtFind.Text == string.Empty)
            {
                return;
            }

            if (this.m_scintillaControl == null)
            {
                return;
            }

            // The mode follows the flag left by the find box. In regex mode the text is compiled
            // as a .NET Regex, with a red box and no highlighting when it is invalid. Otherwise
            // plain-text matching is used.
            if (this.m_scintillaControl.FindReplace.Flags == SearchFlags.RegExp)
            {
                Regex regex = null;
                try
                {
                    regex = new Regex(this.txtFind.Text, RegexOptions.Multiline);
                }
                catch (ArgumentException)
                {
                    this.txtFind.BackColor = Color.Tomato;
                    return;
                }

                this.m_scintillaControl.FindReplace.HighlightAll(
                    this.m_scintillaControl.FindReplace.FindAll(regex));
            }
            else
            {
                this.m_scintillaControl.FindReplace.HighlightAll(this.m_scintillaControl.FindReplace.FindAll(txtFind.Text));
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            findNext();
        }

        private void findNext()
        {
            if (this.txtFind.Text == string.Empty)
            {
                return;
            }

            if (this.m_scintillaControl == null)
            {
                return;
            }

            // In tree-navigation mode the box is rewritten to ".*name.*". When that changes the
            // text, TextChanged runs synchronously, searches and sets Flags to RegExp before the
            // check below.
            if (XmlHandler.GetInstance4XML().UserGotoLuaProg == 1)
            {
                txtFind.Text = ".*" + MainForm.Instance.luaStructureTreeControl.luaStructureTreeView.SelectedNode.Text + ".*";
            }

            Range matchRange = null;
            Regex regex = null;

            if (this.m_scintillaControl.FindReplace.Flags == SearchFlags.RegExp)
            {
                //需要Regex类型的查找，所以把text文本转成正则表达式
                try
                {
                    regex = new Regex(txtFind.Text, RegexOptions.Multiline);
                }
                catch (ArgumentException)
                {
                    this.txtFind.BackColor = Color.Tomato;
                    return;
                }

                // Regex mode moves on from the current position to the next match of the compiled
                // pattern.
                matchRange = this.m_scintillaControl.FindReplace.FindNext(regex, true);
            }
            else
            {
                //不需要正则表达式查找，所以直接指定text查找
                matchRange = this.m_scintillaControl.FindReplace.FindNext(txtFind.Text, true, this.m_scintillaControl.FindReplace.Window.GetSearchFlags());
            }

            // A found match is selected, and nothing changes when there is no further match.
            if (matchRange != null)
            {
                matchRange.Select();
                moveFormAwayFromSelection(matchRange);
            }
        }
        #endregion
    }




}
