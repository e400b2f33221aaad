/*
 * Registers completion and hover text for Lua functions and variables into the shared Strings
 * keyword dictionaries, sets up docking of panels around the Lua editor, and configures the
 * Scintilla editor. ProcessAddFunctionFromCat turns a parsed category into one XML description per
 * function and name prefix. The prefixes come from the module name and the require alias of an
 * optional required class. The docking methods create the DockingManager lazily. Later panels are
 * placed into the bottom WindowContent `wb` kept from an earlier call, and hiding a panel restores
 * the autocomplete list and the editor state. InitialLuaEditor runs the editor setup in a fixed
 * order: toolbars and menu, Scintilla configuration, autocomplete list, then the analysis keywords
 * taken from the lexer's keyword sets.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ScintillaNet;
using LuaMaker.LMDataObjects;
using DesignView.Util;
using System.Text;
using System.IO;
using DesignView.CustomControls;
using StrategyStudio.MainForms;
using StrategyStudio.Dialogs;
using System.Drawing;
using LuaMaker.EditorControls;
using ZentaTix.Admin.Windows;
using ZentaTix.Admin;
using StrategyStudio.Properties;
using StrategyStudio.LuaMaker.EditorControls;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
using log4net;
using Crownwood.DotNetMagic.Docking;
using System.Drawing.Text;

namespace StrategyStudio.CustomControls
{
  public partial class LuaEditorControl : BaseControl
  {
    /// <summary>
    /// Shared logger; InitscintillaControl writes the exception here when the lua language cannot
    /// be set.
    /// </summary>
    private static readonly ILog log = LogManager.GetLogger(typeof(LuaEditorControl));

    /// <summary>
    /// Builds the keyword text for every function and variable of `cat` under each name prefix in
    /// sourcetypelist. Without `kvclass` the entries go to Strings.DyncKeyWords; with it they go to
    /// Strings.NewFuncKeyWords. Names that already exist in Strings.Keywords are overwritten in
    /// place instead.
    /// </summary>
    private void ProcessAddFunctionFromCat(ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.CategoryNew cat, ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.requireclass kvclass)
    {
        // A null category registers nothing.
        if (cat == null)
            return;
        // Any exception is swallowed, so entries written before the failure stay in the
        // dictionaries and the rest are silently dropped.
        try
        {
            bool isModule = false;

            if (cat.OwnedFunctions.Count > 0)
            {

                // Collects the prefixes every function name is registered under; each prefix ends
                // with "." or is empty.
                List<string> sourcetypelist = new List<string>();
                if (kvclass != null)
                {
                    // A module always contributes its own name, e.g. modulename "x" gives the
                    // prefix "x.".
                    if (kvclass.ismodule)
                        sourcetypelist.Add(kvclass.modulename + ".");

                    // The alias is the left side of the require string with "local" removed and
                    // trimmed. For "local m = require('x')" the alias is "m", giving "m.". A local
                    // alias is used only if the editor text contains that exact require string and
                    // the prefix is not already listed. A non-local alias is added
                    // unconditionally, so it can repeat the module prefix.
                    if (kvclass.ismodule && kvclass.requirestring.Contains("="))
                    {
                        if (!kvclass.requirestring.Contains("local"))
                            sourcetypelist.Add(kvclass.requirestring.Split('=')[0].Replace("local", "").Trim() + ".");
                        else
                            if (!sourcetypelist.Contains(kvclass.requirestring.Split('=')[0].Replace("local", "").Trim() + ".") && scintillaControltext.Contains(kvclass.requirestring))
                                sourcetypelist.Add(kvclass.requirestring.Split('=')[0].Replace("local", "").Trim() + ".");
                    }

                    // A non-module without an assignment is called unqualified, so it gets the
                    // empty prefix.
                    if (!kvclass.ismodule && !kvclass.requirestring.Contains("="))
                    {
                        sourcetypelist.Add("");
                    }

                    // Guarantees at least one prefix, e.g. a non-module whose require string
                    // contains "=" falls through to here.
                    if (sourcetypelist.Count == 0)
                        sourcetypelist.Add("");
                }
                else
                {
                    sourcetypelist.Add("");
                }

                for (int prefixIndex = 0; prefixIndex < sourcetypelist.Count; prefixIndex++)
                {
                    for (int kk = 0; kk < cat.OwnedFunctions.Count; kk++)
                    {
                        // For required classes, local functions are not registered at all; only
                        // the kvclass-less path produces "LocalFunction" entries.
                        if (kvclass != null && cat.OwnedFunctions[kk].IsLocalFunction)
                            continue;

                        // One XML document per function and prefix; the Category element is always
                        // empty, and only FuncMorphology carries the prefix.
                        var sb = new StringBuilder();
                        sb.AppendLine("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                        sb.AppendLine("<body>");
                        sb.AppendLine(string.Format("\t<Category>{0}</Category>", ""));
                        sb.AppendLine(string.Format("\t<FuncName>{0}</FuncName>", cat.OwnedFunctions[kk].FuncName));
                        sb.AppendLine(string.Format("\t<FuncMorphology>{0}</FuncMorphology>", sourcetypelist[prefixIndex] + cat.OwnedFunctions[kk].FuncMorphology));
                        sb.AppendLine(string.Format("\t<FuncDesc>{0}</FuncDesc>", cat.OwnedFunctions[kk].FuncDesc));
                        sb.AppendLine("\t<Params>");
                        {
                            // Para Ids are numbered 0, 1, 2… in the enumeration order of the Parms
                            // dictionary.
                            int j = 0;
                            foreach (KeyValuePair<string, ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.ParamsClass> item in cat.OwnedFunctions[kk].Parms)
                            {
                                sb.AppendLine(string.Format("\t\t<Para Id=\"{0}\" Name=\"{1}\">", j, item.Key));
                                // Only the description is wrapped in CDATA; default and type text
                                // are written as they are.
                                sb.AppendLine(string.Format("\t\t\t<ParamsDesc><![CDATA[{0}]]></ParamsDesc>", item.Value.ParmsDesc));
                                sb.AppendLine(string.Format("\t\t\t<ParamsDefault>{0}</ParamsDefault>", item.Value.ParmsDefault));
                                sb.AppendLine(string.Format("\t\t\t<ParamsType>{0}</ParamsType>", item.Value.ParmsType));
                                sb.AppendLine("\t\t</Para>");
                                j++;
                            }
                        }
                        sb.AppendLine("\t</Params>");
                        sb.AppendLine("\t<Returns>");
                        {
                            bool hasReturns = false;
                            // The Returns element stays empty unless ProcessReturnsList reports at
                            // least one return value.
                            var sbReturns = ProcessReturnsList(cat.OwnedFunctions[kk].ReturnVals, out hasReturns);
                            if (hasReturns)
                            {
                                sb.AppendLine("\t<![CDATA[");
                                sb.Append(sbReturns);
                                sb.AppendLine("\t]]>");
                            }
                            sb.AppendLine("\t</Returns>");
                        }
                        sb.AppendLine("\t<Sample>");
                        if (string.IsNullOrEmpty(cat.OwnedFunctions[kk].Sample) == false)
                        {
                            sb.AppendLine("\t<![CDATA[");
                            sb.Append(cat.OwnedFunctions[kk].Sample);
                            sb.AppendLine("\t]]>");
                        }
                        sb.AppendLine("\t</Sample>");
                        sb.AppendLine("</body>");
                        string funcName = cat.OwnedFunctions[kk].FuncName;
                        // The dictionary key is prefix plus name, e.g. "m." + "add" gives "m.add".
                        if (Strings.Keywords.ContainsKey(sourcetypelist[prefixIndex] + funcName))
                        {
                            // Entries already in Strings.Keywords get the new XML without the type
                            // marker comment, and no dynamic entry is created.
                            Strings.Keywords[sourcetypelist[prefixIndex] + funcName] = sb.ToString();
                        }
                        else
                        {
                            // The type marker is appended after </body> as an XML comment, e.g.
                            // "...</body><!--Function-->".
                            string tp = cat.OwnedFunctions[kk].IsLocalFunction ? "LocalFunction" : "Function";

                            if (kvclass == null)
                            {
                                // Remove-then-Add acts as an overwrite, so re-processing the same
                                // category replaces older text instead of throwing on a duplicate
                                // key.
                                if (Strings.DyncKeyWords.ContainsKey(sourcetypelist[prefixIndex] + funcName))
                                {
                                    Strings.DyncKeyWords.Remove(sourcetypelist[prefixIndex] + funcName);
                                }
                                Strings.DyncKeyWords.Add(sourcetypelist[prefixIndex] + funcName, sb.ToString() + "<!--" + tp + "-->");
                            }
                            else
                            {
                                if (Strings.NewFuncKeyWords.ContainsKey(sourcetypelist[prefixIndex] + funcName))
                                {
                                    Strings.NewFuncKeyWords.Remove(sourcetypelist[prefixIndex] + funcName);
                                }
                                Strings.NewFuncKeyWords.Add(sourcetypelist[prefixIndex] + funcName, sb.ToString() + "<!--" + tp + "-->");
                            }
                        }
                    }
                }
                // Without a required class, module status is judged from the category's source
                // text; otherwise the class flag decides.
                if (kvclass == null)
                {
                    isModule = ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.IsModuleFromContent(cat.Text);
                }
                else
                {
                    isModule = kvclass.ismodule;
                }

                // Module globals are registered under every prefix. For prefix "m.", a key "n"
                // with description "count" and default "0" becomes "m.n" →
                // "count\n\n0<!--GlobalVar-->".
                if (isModule)
                {
                    for (int prefixIndex = 0; prefixIndex < sourcetypelist.Count; prefixIndex++)
                    {
                        var keys = cat.GlobalVarList.Keys;
                        foreach (string key in keys)
                        {
                            if (kvclass == null)
                            {
                                if (Strings.DyncKeyWords.ContainsKey(sourcetypelist[prefixIndex] + key))
                                {
                                    Strings.DyncKeyWords.Remove(sourcetypelist[prefixIndex] + key);
                                }
                                Strings.DyncKeyWords.Add(sourcetypelist[prefixIndex] + key, string.Format("{0}\n\n{1}<!--GlobalVar-->", cat.GlobalVarList[key].VarsDesc, cat.GlobalVarList[key].VarsDefault));
                            }
                            else
                            {
                                if (Strings.NewFuncKeyWords.ContainsKey(sourcetypelist[prefixIndex] + key))
                                {
                                    Strings.NewFuncKeyWords.Remove(sourcetypelist[prefixIndex] + key);
                                }
                                Strings.NewFuncKeyWords.Add(sourcetypelist[prefixIndex] + key, string.Format("{0}\n\n{1}<!--GlobalVar-->", cat.GlobalVarList[key].VarsDesc, cat.GlobalVarList[key].VarsDefault));
                            }
                        }
                    }
                }
                // Local variables are registered without any prefix, and only when no required
                // class is involved.
                if (kvclass == null)
                {
                    var keys = cat.LocalVarList.Keys;
                    foreach (string key in keys)
                    {
                        if (Strings.DyncKeyWords.ContainsKey(key))
                        {
                            Strings.DyncKeyWords.Remove(key);
                        }
                        Strings.DyncKeyWords.Add(key, string.Format("{0}\n\n{1}<!--LocalVar-->", cat.LocalVarList[key].VarsDesc, cat.LocalVarList[key].VarsDefault));
                    }
                }
            }
            else
            {
                // Category without functions: only variables are registered, always without a
                // prefix. With a kvclass, globals are taken here only when kvclass.ismodule is
                // false; otherwise the content test decides.
                if (kvclass != null)
                {
                    if (kvclass.ismodule == false)
                    {
                        isModule = true;
                    }
                }
                else
                {
                    isModule = ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.IsModuleFromContent(cat.Text);
                }


                if (isModule)
                {
                    var keys = cat.GlobalVarList.Keys;
                    foreach (string key in keys)
                    {
                        if (kvclass == null)
                        {
                            if (Strings.DyncKeyWords.ContainsKey(key))
                            {
                                Strings.DyncKeyWords.Remove(key);
                            }
                            Strings.DyncKeyWords.Add(key, string.Format("{0}\n\n{1}<!--GlobalVar-->", cat.GlobalVarList[key].VarsDesc, cat.GlobalVarList[key].VarsDefault));
                        }
                        else
                        {
                            if (Strings.NewFuncKeyWords.ContainsKey(key))
                            {
                                Strings.NewFuncKeyWords.Remove(key);
                            }
                            Strings.NewFuncKeyWords.Add(key, string.Format("{0}\n\n{1}<!--GlobalVar-->", cat.GlobalVarList[key].VarsDesc, cat.GlobalVarList[key].VarsDefault));
                        }
                    }
                }
                // Same unprefixed local-variable registration as in the function branch.
                if (kvclass == null)
                {
                    var keys = cat.LocalVarList.Keys;
                    foreach (string key in keys)
                    {
                        if (Strings.DyncKeyWords.ContainsKey(key))
                        {
                            Strings.DyncKeyWords.Remove(key);
                        }
                        Strings.DyncKeyWords.Add(key, string.Format("{0}\n\n{1}<!--LocalVar-->", cat.LocalVarList[key].VarsDesc, cat.LocalVarList[key].VarsDefault));
                    }
                }
            }

        }
        catch
        {
        }
    }

    /// <summary>
    /// Joins return descriptions one per line. A null or empty list gives an empty string with
    /// hasReturns false, which makes the caller omit the CDATA block.
    /// </summary>
    private string ProcessReturnsList(List<string> list, out bool hasReturns)
    {
        hasReturns = false;
        if (list == null || list.Count == 0)
        {
            return string.Empty;
        }

        StringBuilder sb = new StringBuilder();
        foreach (var item in list)
        {
            sb.AppendLine(item);
        }

        hasReturns = true;
        return sb.ToString();
    }
    //初始化一个DockingManager对象
    #region 内容停靠管理，和自动隐藏内容触发事件。
    public void InitDock()
    {
      // Creation and handler subscription happen only on the first call, so repeated calls never
      // attach the handlers twice.
      if (m_dockingManager == null)
      {
        m_dockingManager = new DockingManager(toolStripContainer1.ContentPanel, Crownwood.DotNetMagic.Common.VisualStyle.Office2007Blue);
        m_dockingManager.ResizeBarVector = 3;
        m_dockingManager.TabControlCreated += new DockingManager.TabControlCreatedHandler(m_dockingManager_TabControlCreated);
        m_dockingManager.ContextMenu += new DockingManager.ContextMenuHandler(m_dockingManager_ContextMenu);
      }
    }

    private void m_dockingManager_ContextMenu(ContentCollection cc, System.Windows.Forms.ContextMenuStrip cms,
        System.ComponentModel.CancelEventArgs cea)
    {
      // Cancelling suppresses the docking manager's context menu for every content.
      cea.Cancel = true;
    }

    private void m_dockingManager_TabControlCreated(Crownwood.DotNetMagic.Controls.TabControl tabControl)
    {
      // Tabs of every tab control the manager creates are shown at the top.
      tabControl.PositionTop = true;
    }

    // 将Content置于LuaEditorControl底端，FixedSize;
    public void AddContentToLuaEditorBottom(Control inControl, string Tag, int height)
    {
      // Creates the manager on demand so callers need not call InitDock first.
      if (m_dockingManager == null)
        InitDock();

      // Floating size is 90% by 55% of the screen working area, e.g. 1920×1040 gives 1728×572.
      System.Drawing.Rectangle r = SystemInformation.WorkingArea;
      int width = Convert.ToInt32(r.Width * 0.9);
      int hight = Convert.ToInt32(r.Height * 0.55);

      // bottomContent and wb are overwritten on each call. The latest `wb` is the target
      // AddContentToLuaEditorTop uses for every content after the first.
      bottomContent = m_dockingManager.Contents.Add(inControl, Tag);
      bottomContent.FloatingSize = new System.Drawing.Size(width, hight);
      bottomContent.Tag = Tag;

      wb = m_dockingManager.AddContentWithState(bottomContent, State.DockBottom);

     
            // The caller's height is applied both to the docked zone and to the main form's tab
            // control.
            wb.ParentZone.Height = MainForm.Instance.tabControl.Height = height;
            m_dockingManager.ToggleContentAutoHide(bottomContent);
            m_dockingManager.ToggleContentAutoHide(bottomContent);
    }


    // 将Content置于LuaEditorControl顶端，FixedSize;
    public void AddContentToLuaEditorTop(Control inControl, string Tag, int height)
    {
      if (m_dockingManager == null)
        InitDock();
      // Only when the manager holds no content yet does the new panel float; after a bottom panel
      // has been added, every top panel is placed into `wb`.
      if (m_dockingManager.Contents.Count == 0)// 第一个加载，WindowContent;
      {
        topContent = m_dockingManager.Contents.Add(inControl, Tag);
        // Tag keeps the part before the first ':', while FullTitle keeps the whole string, e.g.
        // "Run:main.lua" gives Tag "Run".
        topContent.Tag = Tag.Split(':')[0];
        topContent.FullTitle = Tag;
        topContent.CloseButton = true;
        topContent.HideButton = false;
        
        // Display, auto-hide and floating sizes are all the editor's width by half its height.
        int newHeight = Convert.ToInt32(m_scintillaControl.Height * 0.5);
        topContent.DisplaySize = topContent.AutoHideSize = topContent.FloatingSize = new System.Drawing.Size(m_scintillaControl.Width, newHeight);

        // The floating window opens at the screen position of the main tab control's top-left
        // corner.
        topContent.DisplayLocation = MainForm.Instance.tabControl.PointToScreen(new Point(0, 0));
        wt = m_dockingManager.AddContentWithState(topContent, State.Floating); //创建name为 wt 的WindowContent，顶部浮动，实现内容停靠
       
        // Hiding any content afterwards runs m_dockingManager_ContentHidden.
        m_dockingManager.ContentHidden += new DockingManager.ContentHandler(m_dockingManager_ContentHidden);
      }
      else
      {
        topContent = m_dockingManager.Contents.Add(inControl, Tag);
        topContent.Tag = Tag.Split(':')[0];
        topContent.FullTitle = Tag;
        m_dockingManager.AddContentToWindowContent(topContent, wb); //加载入name为 wb 的WindowContent，实现内容停靠
      }
    }

    /// <summary>
    /// Restores the editing state when a docked content is hidden. It reloads and re-attaches the
    /// autocomplete list and re-enables the fx button. It removes the first FuncExecutionControl
    /// content, whichever content was hidden, and clears the main form's Lua script.
    /// </summary>
    private void m_dockingManager_ContentHidden(Content c, EventArgs cea)
    {
      InitAddAutocomplementList(m_scintillaControl);
      // InitAddAutocomplementList keeps a single OnWordAdded handler however often it is called.
      m_scintillaControl.Controls.Add(autoComplementList);
      setFxToolButtonEnabled(true);

      if (m_dockingManager.Contents.Count > 0)
      {
        for (int i = 0; i < m_dockingManager.Contents.Count; i++)
        {
          Content content = m_dockingManager.Contents[i];
          if (content.Control is FuncExecutionControl)
          {
            m_dockingManager.Contents.Remove(content);
            MainForm.Instance.m_luaEditorControl.ScintillaControl.BackColor = System.Drawing.Color.White;
            // Only one FuncExecutionControl is removed per hide, and the editor background goes
            // back to white only when one was found.
            break;
          }
        }
      }
      MainForm.Instance.LuaScript = "";
    }
    /// <summary>
    /// Removes every chart, sub-chart and Lua table panel from this control's docking manager;
    /// other contents stay.
    /// </summary>
    public void ReMoveAllContentFromLuaEditorBottom()
    {
      if (m_dockingManager == null)
        return;
      if (m_dockingManager.Contents == null)
        return;
      if (m_dockingManager.Contents.Count > 0)
      {
        for (int i = 0; i < m_dockingManager.Contents.Count; i++)
        {
          Content content = m_dockingManager.Contents[i];
          if (content.Control is PlotChart || content.Control is PlotSubChart || content.Control is MyLuaTable)
          {
            m_dockingManager.Contents.Remove(content);
            // Stepping back after a removal keeps the next content, which has shifted into index
            // i, from being skipped.
            i--;
          }
        }
      }
    }

    //添加LuaTavle进编辑器
    public void AddLuaTableContent(string Tag)
    {
      // Uses the main form's docking manager and its bottom WindowContent, not this control's own
      // manager.
      MyLuaTable board = new MyLuaTable();
      leafLuaTableContent = MainForm.Instance.dockingManager.Contents.Add(board, Tag);
      leafLuaTableContent.Tag = Tag;
      MainForm.Instance.dockingManager.AddContentToWindowContent(leafLuaTableContent, MainForm.Instance.wcBottomControl);
    }
    #endregion

    #region 脚本编辑器初始化过程
    private void InitialLuaEditor()
    {
      // Without an editor instance no toolbar, menu or editor setup is done.
      if (m_scintillaControl == null) return;
      //主工具条,显示Lua脚本编辑,为主界面添加工具条，要将LuaEditor所有相关的添加到主工具条上
      mainToolStrip.BackgroundImage = Resources.hometoolsback;
      // Inserting at index 0 in reverse order leaves the toolbar starting with undo, redo, save.
      mainToolStrip.Items.Insert(0, saveToolStripButton);
      mainToolStrip.Items.Insert(0, redoToolStripButton);
      mainToolStrip.Items.Insert(0, undoToolStripButton);
      mainToolStrip.Tag = "Edit&File";
      //添加Lua二级工具栏
      toolStripList.Add(subToolStrip_Lua);
      subToolStrip_Lua.Tag = "Lua";
      //向LuaEditor编辑器右键菜单中添加项
      luaContextMenuStrip.Items.Insert(0, toolStripMenuSeparator);
      // Same reverse insertion: the context menu starts with undo, redo, save, then the separator.
      luaContextMenuStrip.Items.Insert(0, tsmiSave);
      luaContextMenuStrip.Items.Insert(0, tsmiRedo);
      luaContextMenuStrip.Items.Insert(0, tsmiUndo);
      // InitialLuaAnalysisKeyWords reads Lexing.Keywords, which the lua language setting applied
      // in InitscintillaControl fills, so it has to run after it.
      InitscintillaControl(m_scintillaControl);
      InitAddAutocomplementList(m_scintillaControl);

      m_scintillaControl.Controls.Add(autoComplementList);

      InitialLuaAnalysisKeyWords();
      // Previous/next locate buttons start disabled.
      tsbLocNext.Enabled = false;
      tsbLocPrev.Enabled = false;
    }

    public void InitscintillaControl(Scintilla in_scintillaControl)
    {
      // Set before Language so that loading the lua configuration reads Lib\lua.xml under the
      // application folder.
      in_scintillaControl.ConfigurationManager.CustomLocation = Application.StartupPath + "\\Lib\\lua.xml";

      try
      {
        // A failure is only logged; the remaining setup still runs with whatever configuration is
        // in place.
        in_scintillaControl.ConfigurationManager.Language = "lua";
      }
      catch (Exception ex)
      {
        log.Error(ex);
      }
      in_scintillaControl.Indentation.TabWidth = 4;
      // Margin 0 is a 6-pixel symbol margin, margin 1 a 20-pixel line-number margin, and margin 2
      // a 16-pixel fold margin.
      in_scintillaControl.Margins.Margin0.Width = 6;
      in_scintillaControl.Margins.Margin0.Type = MarginType.Symbol;
      in_scintillaControl.Margins.Margin1.Width = 20;
      in_scintillaControl.Margins.Margin1.Type = MarginType.Number;
      in_scintillaControl.Margins.Margin2.Width = 16;
      in_scintillaControl.Margins.Margin2.Type = MarginType.Symbol;
      in_scintillaControl.Margins.FoldMarginColor = m_scintillaControl.BackColor;
      in_scintillaControl.IsBraceMatching = true;                     //括号自动匹配
      in_scintillaControl.Margins.FoldMarginHighlightColor = Color.Beige;       //设置选中行背景颜色
      in_scintillaControl.Caret.CurrentLineBackgroundColor = Color.FromArgb(255, 255, 200);//设置光标焦点行颜色
      in_scintillaControl.Caret.HighlightCurrentLine = true;                        //高亮显示焦点行的背景颜色
      in_scintillaControl.Margins.Margin0.IsClickable = false;
      in_scintillaControl.Margins.Margin0.IsFoldMargin = false;
      in_scintillaControl.Margins.Margin1.IsClickable = true;
      // Clicking the line-number margin toggles marker 1 on that line.
      in_scintillaControl.Margins.Margin1.AutoToggleMarkerNumber = 1;
      in_scintillaControl.Margins.Margin1.IsFoldMargin = false;
      //set the properties where you want to show the collapse margins.when it says no.
      in_scintillaControl.Margins.Margin2.IsClickable = true;         //折叠行数边可点击
      in_scintillaControl.Margins.Margin2.IsFoldMargin = true;         //显示折叠行数边
      in_scintillaControl.Margins.Margin2.IsMarkerMargin = false;

      // Every call attaches these handlers to the given control again, so each control should be
      // configured once.
      in_scintillaControl.PreviewKeyDown += ScintillaControl_PreviewKeyDown;
      in_scintillaControl.ContextMenuStrip = luaContextMenuStrip;

      in_scintillaControl.MouseClick += new MouseEventHandler(m_scintillaControl_MouseClick);
      in_scintillaControl.KeyUp += new KeyEventHandler(m_scintillaControl_KeyUp);
      in_scintillaControl.MouseMove += new MouseEventHandler(m_scintillaControl_MouseMove);
      in_scintillaControl.MouseLeave += new EventHandler(m_scintillaControl_MouseLeave);
      in_scintillaControl.KeyDown += new KeyEventHandler(m_scintillaControl_KeyDown);
      in_scintillaControl.Controls.Add(autoComplementList);
      in_scintillaControl.AutoComplete.List.Sort();
      in_scintillaControl.MarginClick += new EventHandler<MarginClickEventArgs>(ScintillaControl_MarginClick);
      in_scintillaControl.TextChanged += new EventHandler<EventArgs>(m_scintillaControl_TextChanged);
      in_scintillaControl.BeforeTextDelete += new EventHandler<TextModifiedEventArgs>(m_scintillaControl_BeforeTextDelete);
      in_scintillaControl.BeforeTextInsert += new EventHandler<TextModifiedEventArgs>(m_scintillaControl_BeforeTextInsert);
      // Font, line numbers, zoom and folding are then read from the system configuration,
      // overriding the defaults set above.
      GetFontFromAppConfig(in_scintillaControl);
      GetDisplayLineNumberFromAppConfig(in_scintillaControl);
      GetZoomAppConfig(in_scintillaControl);
      SetLoadingIconStyle();
      GetDisplayFolderFromAppConfig(in_scintillaControl);
    }

    private void InitAddAutocomplementList(Scintilla n_scintillaControl)
    {
      // The keyword set is reloaded on every call, which is how ContentHidden refreshes the list
      // after keyword dictionaries changed.
      autoComplementList.InitKeyWords();

      autoComplementList.OnWordAdded -= new AutoComplementList.AddWord(autoComplementList_OnWordAdded);
      autoComplementList.OnWordAdded += new AutoComplementList.AddWord(autoComplementList_OnWordAdded);
    }
    #region 获取lua编辑器基本参数信息,在config泣配置文件中，分别设置
    public void GetZoomAppConfig(Scintilla in_scintillaControl)//调入lua编辑器默认缩放比例
    {
      // Default zoom is "1"; a non-numeric value leaves the editor's zoom unchanged.
      string zoom = Tools.GetSysConfigItemValue("System/LuaEditorConfig", "LuaEditorZoom", "1");
      if (zoom != null)
      {
        int zoominttmp = 0;
        if (Int32.TryParse(zoom, out zoominttmp))
          in_scintillaControl.Zoom = zoominttmp;
      }
    }
    public void GetFontFromAppConfig(Scintilla in_scintillaControl) //调入lua编辑器默认字体
    {

      // Expects "fontname;size", e.g. "Consolas;10" gives a 10-point Consolas. Any other number of
      // parts keeps the current font, and a non-numeric size makes float.Parse throw.
      string fontinfo = Tools.GetSysConfigItemValue("System/LuaEditorConfig", "LuaEditorFont", "微软雅黑;9");
      if (fontinfo != null)
      {
        var fontinfos = fontinfo.Split(';');
        if (fontinfos.Length == 2)
        {
          in_scintillaControl.UseFont = true;
          Font font = new Font(fontinfos[0], float.Parse(fontinfos[1]));
          in_scintillaControl.Font = font;
        }
      }
    }
    #endregion

    //调用AutoComplementList.OnWordAdded 事件
    private void autoComplementList_OnWordAdded(object sender, AutoComplementList.AddWordEventArgs e)
    {
      // Choosing a word in the list is handled like pressing Enter in the editor, through the
      // editor's KeyDown handler.
      m_scintillaControl_KeyDown(m_scintillaControl, new KeyEventArgs(Keys.Enter));
    }

    private void SetLoadingIconStyle()
    {
    }

    //添加lua系统相关的函数到编辑器
    private void InitialLuaAnalysisKeyWords()
    {
      // Both lexer keyword sets are split by m_splitString, trimmed, and marked as function names.
      // The indexer overwrites duplicates instead of throwing, e.g. "print  pairs" gives the
      // entries "print" and "pairs".
      string input = m_scintillaControl.Lexing.Keywords[0]; //m_scintillaControl.Lexing.Keywords[0] lua函数库性质的词存储的FunctionKey
      string[] sk1 = input.Split(m_splitString, StringSplitOptions.RemoveEmptyEntries); //将m_scintillaControl.Lexing.Keywords[0]字符串分割，用空格区分元素
      foreach (string s in sk1)//遍历分割后的数组，加入到FuncNameAsKeyDic容器里面
      {
        LuaAnalysis.GetInstance().FuncNameAsKeyDic[s.Trim()] = (byte)Glb_FSize_NameType.FS_FUNC;
      }

      input = m_scintillaControl.Lexing.Keywords[1]; //m_scintillaControl.Lexing.Keywords[1] lua函数库词，如表库，字符串库等
      sk1 = input.Split(m_splitString, StringSplitOptions.RemoveEmptyEntries);//将m_scintillaControl.Lexing.Keywords[1]字符串分割，用空格区分元素
      foreach (string s in sk1) //遍历分割后的数组，加入到FuncNameAsKeyDic容器里面
      {
        LuaAnalysis.GetInstance().FuncNameAsKeyDic[s.Trim()] = (byte)Glb_FSize_NameType.FS_FUNC;
      }
    }

    //scintilla editor CharAdded 事件
    private void scintilla_CharAdded(object sender, ScintillaNet.CharAddedEventArgs e)
    {
      // The completion popup opens only when the typed character, lower-cased, occurs in charList.
      Scintilla scintilla = sender as Scintilla;
      string charList = LuaEditorControl.charList;
      if (charList.IndexOf(e.Ch.ToString().ToLower()) != -1)
      {
        scintilla.AutoComplete.Show();
      }
    }

    //编辑器text更改时，即编辑器的text内容有改动。
    public void scintillaNetControl1_TextChanged(object sender, EventArgs e)
    {
    }

    //编辑器键按下填词 事件
    private void ScintillaControl_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
    {
      // Alt+Right opens the custom autocomplete list with its first entry selected.
      if (e.Alt && e.KeyCode == Keys.Right)
      {
        autoComplementList.SelectedIndex = 0;
        autoComplementList.Show();
      }
    }
    #endregion
  }
}
