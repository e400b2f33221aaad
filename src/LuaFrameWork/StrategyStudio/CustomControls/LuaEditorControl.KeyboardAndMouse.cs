/*
 * Handles keyboard and mouse input for the Scintilla editor in LuaEditorControl, sharing the
 * autocomplete list, the parameter tip and the hover balloon across its handlers. KeyDown routes
 * Ctrl and function-key shortcuts to toolbar handlers and blocks deletions on collapsed fold
 * lines. For typed characters it rebuilds the text up to the caret and chooses between a parameter
 * tip, read from XML function definitions in the Strings dictionaries, and a prefix search of the
 * autocomplete list. Tab, Enter and Insert accept the selected list item through DelInputWord and
 * AddWord, and may add a require file for the function's category. Mouse movement looks up the
 * hovered word, or column names found on GetData and service lines, in DzhChsKeyWords and in the
 * running Lua variables, while AutoParseLua decides from the analysis cache and the current line
 * whether to re-parse.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Drawing;
using LuaInterface;
using LuaInterface.Debugger;
using static ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools;
using System.Drawing.Design;
using ScintillaNet;
using System.Text.RegularExpressions;
using StrategyStudio.MainForms;
using DesignView.Util;

namespace StrategyStudio.CustomControls
{
    public partial class LuaEditorControl : DesignView.CustomControls.BaseControl
    {
        /// <summary>
        /// Runs before the typed character reaches the buffer, so the character branch appends that
        /// character itself (lastCharTyped) to the line text to see the line as it will be.
        /// Branches that return early leave the autocomplete list as it was; only paths that reach
        /// the end of the method show or hide it according to isMatch.
        /// </summary>
        private void m_scintillaControl_KeyDown(object sender, KeyEventArgs e)
        {
            Scintilla scintilla = sender as Scintilla;
            // Set only by the prefix search over the autocomplete list; every path that falls
            // through to the end with it still false hides the list.
            bool isMatch = false;

            // Ctrl+S, Ctrl+Q and Ctrl+E call the save, comment and uncomment handlers with null
            // arguments and consume the key.
            if (e.Control && e.KeyCode == Keys.S)
            {
                this.tsmiSave_Click(null, null);
                e.Handled = true;
                return;
            }
            if (e.Control && e.KeyCode == Keys.Q)
            {
                this.comment_Click(null, null);
                e.Handled = true;
                return;
            }
            if (e.Control && e.KeyCode == Keys.E)
            {
                this.uncomment_Click(null, null);
                e.Handled = true;
                return;
            }
            // F7 is the toolbar's 解析Lua shortcut, which Mono does not take from a tool strip.
            if (e.KeyCode == Keys.F7 && this.tsbParseLua.Enabled)
            {
                this.tsbParseLua_Click(null, null);
                e.Handled = true;
                return;
            }
            // F4, the toolbar's 增加函数, likewise.
            if (e.KeyCode == Keys.F4 && this.debugrun.Enabled)
            {
                this.debugrun_Click(null, null);
                e.Handled = true;
                return;
            }
            // Keys.OemMinus is the minus/underscore key. Ctrl+minus jumps to the previous location
            // and Ctrl+Shift+minus to the next one. Shift is detected from the KeyData text rather
            // than from e.Shift.
            if (e.Control && e.KeyValue==(int)Keys.OemMinus)
            {
                if (!e.KeyData.ToString().Contains("Shift"))
                {
                    this.tsbLocPrev_Click(null, null);
                    e.Handled = true;
                    return;
                }
                else if (e.KeyData.ToString().Contains("Shift"))
                {
                    this.tsbLocNext_Click(null, null);
                    e.Handled = true;
                    return;
                }
            }

            // Delete, Backspace and Ctrl+L on a fold point whose fold is collapsed are consumed,
            // and a message box asks the user to expand it first.
            if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back || (e.Control && e.KeyCode == Keys.L))
            {
                Line line = scintilla.Lines.FromPosition(scintilla.CurrentPos);
                if (line.IsFoldPoint && !line.FoldExpanded)
                {
                    MessageBox.Show("请展开后再继续操作！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    e.Handled = true;
                    return;
                }
            }
            // Any other Ctrl combination is left to the editor and does not touch the list or the
            // tip.
            if (e.Control)
                return;
            //按键的处理
            switch (e.KeyCode)
            {
                // Tab and Enter accept the list item only while the list is visible; otherwise
                // keyprocTabOrEnter leaves e unhandled and the editor inserts the key as usual.
                case Keys.Tab:
                    this.keyprocTabOrEnter(scintilla, e);
                    return;
                // Backspace closes both pop-ups without re-filtering the list.
                case Keys.Back:
                    autoComplementList.Disappear();
                    tip.Disappear();
                    return;
                case Keys.Return:
                    tip.Disappear();
                    this.keyprocTabOrEnter(scintilla, e);
                    return;
                // Left and Right break out of the switch with isMatch false, so the list is hidden
                // at the end of the method.
                case Keys.Left:
                    break;
                case Keys.Right:
                    break;
                // While the list is visible, Up moves its selection one item up (never past the
                // first) and the key is consumed so the caret stays put; with the list hidden the
                // editor handles the key.
                case Keys.Up:
                    if (this.autoComplementList.SelectedIndex - 1 >= 0 && this.autoComplementList.Visible)
                    {
                        this.autoComplementList.SelectedItem = this.autoComplementList.Items[this.autoComplementList.SelectedIndex - 1];
                    }
                    if (this.autoComplementList.Visible)
                    {
                        e.Handled = true;
                        return;
                    }
                    return;
                // Down mirrors Up and stops at the last item.
                case Keys.Down:
                    if (this.autoComplementList.SelectedIndex < this.autoComplementList.Items.Count - 1 && this.autoComplementList.Visible)
                    {
                        this.autoComplementList.SelectedItem = this.autoComplementList.Items[this.autoComplementList.SelectedIndex + 1];
                    }
                    if (this.autoComplementList.Visible)
                    {
                        e.Handled = true;
                        return;
                    }
                    return;
                // Delete closes the tip but leaves the list as it is.
                case Keys.Delete:
                    tip.Disappear();
                    return;
                case Keys.Escape:
                    this.autoComplementList.Disappear();
                    this.tip.Disappear();
                    return;
                // Insert swaps the typed word for the selected function's sample text; see
                // keyprocInsert.
                case Keys.Insert:
                    this.keyprocInsert(scintilla, e);
                    return;
                default:
                    //非指定的功能键，判断是否输入的是可输入的字符或数字
                    string lastCharTyped = string.Empty;
                    if (!string.IsNullOrEmpty(e.KeyCode.ToString().ToLower()))
                    {
                        // Only keys whose lowercased name is found in charList, the listed
                        // punctuation keys and the digit keys go on to tip or list handling; any
                        // other key breaks out and hides the list.
                        if (charList.IndexOf(e.KeyCode.ToString().ToLower()) != -1 || e.KeyValue == (int)Keys.OemPeriod || e.KeyValue == (int)Keys.OemMinus || e.KeyValue==(int)Keys.D9 || e.KeyValue==(int)Keys.D0 || e.KeyValue==(int)Keys.Oemcomma || e.KeyValue==(int)Keys.OemOpenBrackets || e.KeyValue==(int)Keys.OemCloseBrackets ||(e.KeyValue>=(int)Keys.D0 && e.KeyValue<=(int)Keys.D9))
                        {
                            // Caret position before the pending character is inserted; the word
                            // lookup and the comment-header check both read around it.
                            int Index = scintilla.NativeInterface.GetCurrentPos();//光标位置
                            if (e.KeyValue == (int)Keys.OemPeriod)
                            {
                                lastCharTyped = ".";
                            }
                            else if (e.KeyValue == (int)Keys.OemMinus)
                            {
                                if (e.KeyData.ToString().Contains("Shift"))
                                {
                                    lastCharTyped = "_";
                                }
                                else
                                {
                                    lastCharTyped = "-";
                                }
                            }
                            else if (e.KeyValue == (int)Keys.D9)
                            {
                                // A plain 9 is just a digit here: the tip closes and nothing else
                                // is updated, whereas Shift+9 is '(' and may open a tip.
                                if (e.KeyData.ToString().Contains("Shift"))//shift
                                {
                                    lastCharTyped = "(";
                                }
                                else//直接输入9
                                {
                                    this.tip.Disappear();
                                    return;
                                }
                            }
                            else if (e.KeyValue == (int)Keys.D0)
                            {
                                // Keys.D0 always returns. Shift+0 is ")", which ends the
                                // argument list and closes the tip. A plain 0 does nothing here.
                                if (e.KeyData.ToString().Contains("Shift"))//shift
                                {
                                    lastCharTyped = ")";
                                    this.tip.Disappear();
                                }
                                return;
                            }
                            else if (e.KeyValue == (int)Keys.Oemcomma)
                            {
                                // The KeyData text is exactly "Oemcomma" only when no modifier is
                                // held, so Shift+comma and similar chords return without any
                                // update.
                                if (e.KeyData.ToString() == "Oemcomma")//，符
                                {
                                    lastCharTyped = ",";
                                }
                                else
                                {
                                    return;
                                }
                            }
                            else if (e.KeyValue >= (int)Keys.D0 && e.KeyValue <= (int)Keys.D9)
                            {
                                // Digit key names run from "D0" to "D9"; D0 and D9 are taken
                                // above, so this covers D1 to D8, and trimming the leading 'D'
                                // leaves the digit, e.g. "D5" gives "5".
                                lastCharTyped = e.KeyCode.ToString().TrimStart(new char[] { 'D' });
                            }
                            else if (e.KeyValue == (int)Keys.OemOpenBrackets)
                            {
                                lastCharTyped = "[";
                            }
                            else if (e.KeyValue == (int)Keys.OemCloseBrackets)
                            {
                                lastCharTyped = "]";
                            }
                            else
                            {
                                lastCharTyped = e.KeyCode.ToString().ToLower();
                            }

                            //光标所在位置的单词作为查找的内容  
                            string findString = (scintilla.GetWordFromPosition(Index)).Trim() + lastCharTyped;



                            int currentPos = scintilla.NativeInterface.GetCurrentPos();


                            string mainString = string.Empty;

                            try
                            {
                                //取得当前行的字符串
                                #region
                                int lineNo = scintilla.NativeInterface.LineFromPosition(currentPos);
                                int tabwidth = scintilla.NativeInterface.GetTabWidth();
                                string tabstring = string.Empty;
                                tabstring = tabstring.PadLeft(tabwidth, ' ');
                                // The current line with the pending character appended and each
                                // tab replaced by tab-width spaces, before it is cut at the caret
                                // column from GetColumn.
                                string currentString = (scintilla.Lines.Current.Text.Replace("\r\n", "") + lastCharTyped).Replace("\t", tabstring);
                                int column = scintilla.NativeInterface.GetColumn(currentPos);

                                // Keeps the text up to the caret column plus one character; with
                                // the caret at the end of the line that last character is the
                                // pending one, e.g. "foo(a" at column 5 with ',' pending keeps
                                // "foo(a,".
                                currentString = currentString.Substring(0, column + 1);
                                string strBeforeReplace = string.Empty;

                                //当前光标位置的单词
                                string strwordbefor = (scintilla.GetWordFromPosition(Index)).Trim();
                                string strBefCha = "";
                                // strBefCha is the character just before the word at the caret,
                                // read only when the word does not start the line.
                                if (column - strwordbefor.Length - 1 >= 0)
                                {
                                    strBefCha = currentString.Substring(column - strwordbefor.Length - 1, 1);
                                }
                                // A quote before the word means the caret is inside a string
                                // literal, so the tip is closed and nothing more is done, except
                                // when a comma is typed, which still updates the parameter tip.
                                if (strBefCha == "\"" || strBefCha == "'")
                                {
                                    if (lastCharTyped != ",")
                                    {
                                        this.tip.Disappear();
                                        return;
                                    }
                                }
                                // Only the right-hand side of the last '=' is kept, so "x = foo(a"
                                // is analysed as " foo(a".
                                if (currentString.Contains("="))
                                {
                                    string[] aryString = currentString.Trim().Split(new char[] { '=' });
                                    currentString = aryString[aryString.Length - 1];
                                }
                                //当前行字符串不为空且包含函数表达式
                                if (currentString.Contains("("))
                                {
                                    mainString = currentString.Trim();
                                    // With a '(' on the line, the name before the last '(' is
                                    // taken as the function: "bar(foo(1" splits into "bar", "foo",
                                    // "1" and gives "foo", and "foo(" splits into "foo" and an
                                    // empty string and also gives "foo".
                                    string[] test = Regex.Split(currentString, "[(]+");
                                    findString = test[test.Length - 2].Trim();
                                }
                                else if (currentString.Contains(".") )
                                {
                                    // Without '(' but with a '.', the whole text before the caret,
                                    // such as "string.fo", becomes both the main string and the
                                    // search string.
                                    mainString = currentString;
                                    findString = mainString;
                                }
                                else
                                {
                                    mainString = findString;
                                }

                                // Parameter-tip branch, taken when the caret is inside a call or a
                                // comma was typed. Every path in it returns, so the list below is
                                // neither searched nor hidden.
                                if ((!string.IsNullOrEmpty(mainString) && mainString.Contains("(") )|| lastCharTyped==",")
                                {

                                    // Typing '.' inside a call changes nothing.
                                    if (lastCharTyped == ".")
                                    {
                                        return;
                                    }
                                    string strKeyword = string.Empty;
                                    string strDescription = string.Empty;
                                    string strReturnValue = string.Empty;
                                    string fun = string.Empty;
                                    string paramName = string.Empty;
                                    string param = string.Empty;
                                    string paramtype = string.Empty;
                                    string defaultvalue = string.Empty;

                                    if (string.IsNullOrEmpty(mainString))
                                    {
                                        mainString = findString;
                                    }
                                    int paraIndex = 0;
                                    int count = 0;
                                    if (findString.Contains("("))
                                    {
                                        // If the search text still holds a '(', the name is re-cut
                                        // from mainString up to its first '('.
                                        findString = mainString.Substring(0, mainString.IndexOf('(')).Trim().TrimStart(new char[0]).TrimEnd(new char[0]);
                                    }
                                    // The definition is looked up by name in Keywords,
                                    // LuaKeyWords, NewFuncKeyWords and DyncKeyWords in that order;
                                    // the first non-empty entry wins.
                                    if (Strings.Keywords.ContainsKey(findString))
                                    {
                                        strKeyword = Strings.Keywords[findString];
                                    }
                                    if (string.IsNullOrEmpty(strKeyword) && Strings.LuaKeyWords.ContainsKey(findString) && !string.IsNullOrEmpty(Strings.LuaKeyWords[findString]))
                                    {
                                        strKeyword = Strings.LuaKeyWords[findString];
                                        // LuaKeyWords entries may carry a trailing XML comment
                                        // after the definition; everything from the last "<!--" on
                                        // is cut away before parsing.
                                        if (strKeyword.EndsWith("-->"))
                                        {
                                            strKeyword = strKeyword.Substring(0, strKeyword.LastIndexOf("<!--")).Trim();
                                        }
                                    }
                                    if (string.IsNullOrEmpty(strKeyword) && Strings.NewFuncKeyWords.ContainsKey(findString))
                                    {
                                        strKeyword = Strings.NewFuncKeyWords[findString];
                                    }
                                    if (string.IsNullOrEmpty(strKeyword) && Strings.DyncKeyWords.ContainsKey(findString))
                                    {
                                        strKeyword = Strings.DyncKeyWords[findString];
                                    }
                                    if (string.IsNullOrEmpty(strKeyword))
                                    {
                                        return;
                                    }
                                    // Only entries that begin with this exact XML declaration are
                                    // parsed as structured definitions; any other entry, like a
                                    // missing one, shows no tip.
                                    if (!strKeyword.StartsWith(@"<?xml version=""1.0"" encoding=""UTF-8""?>"))
                                    {
                                        return;
                                    }

                                    XmlDocument xml = new XmlDocument();
                                    xml.LoadXml(strKeyword);
                                    XmlNode newNode = xml.SelectSingleNode("body");
                                    fun = newNode.SelectSingleNode("FuncMorphology").InnerText;
                                    strKeyword = newNode.SelectSingleNode("FuncName").InnerText;
                                    strDescription = newNode.SelectSingleNode("FuncDesc").InnerText;
                                    // count is the number of commas in the call text and so the
                                    // zero-based index of the argument being typed: "foo(1, 2"
                                    // gives 1. It selects the Params/Para element that feeds the
                                    // tip text.
                                    count = mainString.Split(',').Length - 1;
                                    //解析参数定义中的Para
                                    XmlNodeList paranodelist = newNode.SelectNodes("Params/Para");
                                    if (paranodelist != null)
                                    {
                                        paraIndex = paranodelist.Count;
                                        if (paraIndex > 0 && count < paraIndex)
                                        {
                                            paramName = paranodelist[count].Attributes["Name"].InnerText;
                                            param = paranodelist[count].SelectSingleNode("ParamsDesc").InnerText;
                                            paramtype = paranodelist[count].SelectSingleNode("ParamsType").InnerText;
                                            defaultvalue = paranodelist[count].SelectSingleNode("ParamsDefault").InnerText;
                                        }
                                    }
                                    //被过滤的函数定义中的参数个数校验，当前光标参数已经输入过界，定义的子项无匹配。
                                    if (count >= paraIndex)
                                    {
                                        // Also reached when the definition has no Params/Para
                                        // elements, since paraIndex then stays 0.
                                        this.tip.Disappear();
                                        return;
                                    }
                                    //记录Funcmorphology中拟显示的参数区间索引
                                    int ihighlightstart = 0;
                                    int ihighlightend = 0;
                                    //fun匹配要显示的参数
                                    if (fun.Contains(",") && count < paraIndex)
                                    {
                                        // HighLightStart and HighLightEnd are character offsets
                                        // into the signature fun marking the current argument. For
                                        // "foo(a,b,c)" the pieces are "foo(a", "b" and "c)":
                                        // argument 0 spans 4 to 5, argument 1 starts after
                                        // "foo(a," at 6 and ends at 7, and the last argument
                                        // starts at 8 and ends at 9 because its closing ')' is
                                        // dropped.
                                        string[] sPlits = fun.Split(',');
                                        if (count == 0)
                                        {
                                            ihighlightstart = sPlits[0].IndexOf("(") + 1;
                                            ihighlightend = sPlits[0].Length;
                                        }
                                        else
                                        {
                                            int count1 = 0;
                                            for (int i = 0; i < count; i++)
                                            {
                                                count1 = count1 + sPlits[i].Length + 1;
                                            }
                                            ihighlightstart = count1;
                                            ihighlightend = (count < paraIndex - 1) ? (ihighlightstart + sPlits[count].Length) : (ihighlightstart + sPlits[count].Length - 1);
                                        }
                                    }
                                    // A one-parameter signature has no comma, so everything from
                                    // just after '(' to the last character is marked, e.g. 4 to 5
                                    // in "foo(a)".
                                    if (paraIndex == 1)
                                    {
                                        ihighlightstart = fun.IndexOf("(") + 1;
                                        ihighlightend = fun.Length - 1;
                                    }

                                    // The tip is anchored at the caret, converted from editor
                                    // client coordinates to screen coordinates.
                                    int CrrPosX = scintilla.PointXFromPosition(m_scintillaControl.CurrentPos);
                                    int CrrPosY = scintilla.PointYFromPosition(m_scintillaControl.CurrentPos);
                                    Point p = scintilla.PointToScreen(new Point(CrrPosX, CrrPosY));
                                    tip.ShowCloseButton = true;
                                    tip.HighLightStart = ihighlightstart;
                                    tip.HighLightEnd = ihighlightend;
                                    // Tip body: the parameter name, a type line left empty when
                                    // the type is missing or "any", the parameter description, and
                                    // a reference-value line only when a default is given.
                                    string param1Content = string.Format("参数:{0}\n{1}\n{2}\n{3}", paramName, string.IsNullOrEmpty(paramtype) ? "" : string.Format("{0}", paramtype == "any" ? "" : string.Format("类型:{0}", paramtype)), param,string.IsNullOrEmpty(defaultvalue)?"":string.Format("\n参考值：{0}",defaultvalue));
                                    this.tip.ShowAt(p, fun, param1Content);
                                    System.Threading.Thread.Sleep(1);
                                    return;
                                }

                                #endregion
                            }
                            catch (Exception ex)
                            {
                                // Any exception in the line analysis or XML reading, such as a
                                // missing child element, is shown in a message box and ends
                                // handling of the key.
                                MessageBox.Show(ex.Message);
                                return;
                                
                            }
                            // Outside a call the search text becomes the name before the first '('
                            // or the whole trimmed main string; on a dotted line this is the
                            // qualified text, such as "string.fo".
                            if (!string.IsNullOrEmpty(mainString))
                            {
                                if (mainString.Contains("("))
                                {
                                    findString = mainString.Substring(0, mainString.IndexOf('(')).TrimStart(new char[0]).TrimEnd(new char[0]).Trim();
                                    
                                }
                                else
                                {
                                    findString = mainString.TrimStart(new char[0]).TrimEnd(new char[0]).Trim();
                                }
                            }
                            // A '-' typed right after two dashes starts a documentation header:
                            // when the next line matches C_PREFIX_MORPHOLOGY and a function in
                            // cat.OwnedFunctions has FuncStartLine equal to ilinepos + 1, a
                            // description placeholder and one "--@param" line per parameter are
                            // inserted.
                            if(findString=="-")
                            {
                                int ilinepos = scintilla.NativeInterface.LineFromPosition(Index);
                                int icol = scintilla.NativeInterface.GetColumn(Index);
                                if (icol>1 )
                                {
                                    char scharbefore = scintilla.NativeInterface.GetCharAt(Index-1);
                                    string sbefore= scharbefore.ToString();
                                    string sbeforebefore= scintilla.NativeInterface.GetCharAt(Index - 2).ToString();
                                    if(sbefore == "-" && sbeforebefore == "-")
                                    {
                                        //插入注释头
                                        tip.Disappear();
                                        autoComplementList.Disappear();
                                        string sindent = string.Empty;
                                        string stemp = string.Empty;
                                        scintilla.NativeInterface.GetLine(ilinepos, out stemp);
                                        if (!string.IsNullOrEmpty(stemp))
                                        {
                                            string sTemp = string.Empty;
                                            sTemp = sTemp.PadLeft(scintilla.NativeInterface.GetTabWidth() + 1, ' ');
                                            // The current line, with tabs turned into spaces and
                                            // trailing dashes removed, is kept as the indent for
                                            // the parameter lines only if it is all whitespace,
                                            // i.e. the dashes were the only text on the line;
                                            // otherwise no indent is added.
                                            sindent=stemp.Replace("\t", sTemp).Replace("\r\n", "").TrimEnd(new char[] { '-' });
                                        }
                                        if (!Regex.Match(sindent, @"^(\s)*$").Success)
                                        {
                                            sindent = "";
                                        }
                                        // The next line must exist. If it matches the function
                                        // pattern, the handler returns whether or not a matching
                                        // function is found, so the list is not updated.
                                        if (scintilla.NativeInterface.GetLineCount() > ilinepos + 1)
                                        {
                                            //判断下一行是否是Lua函数定义
                                            string sbelow = string.Empty;
                                            scintilla.NativeInterface.GetLine(ilinepos + 1, out sbelow);
                                            if (Regex.Match(sbelow, C_PREFIX_MORPHOLOGY, RegexOptions.IgnoreCase).Success)
                                            {
                                                for (int i = 0; i < cat.OwnedFunctions.Count; i++)
                                                {
                                                    if (cat.OwnedFunctions[i].FuncStartLine == ilinepos + 1)
                                                    {
                                                        string sIns = "功能描述";
                                                        foreach (KeyValuePair<string, ParamsClass> para in cat.OwnedFunctions[i].Parms)
                                                        {
                                                            sIns += "\r\n"+sindent+string.Format("--@param {0} any {1}", para.Key, "参数含义");
                                                        }
                                                        // The header is inserted at the caret, each
                                                        // parameter line carrying the computed indent, its
                                                        // name and the placeholder meaning text.
                                                        scintilla.NativeInterface.InsertText(scintilla.CurrentPos, sIns);
                                                        return;
                                                    }
                                                }
                                                return;
                                            }
                                        }
                                    }
                                }
                                
                            }
                            // Prefix search: the first list item whose Text starts with the search
                            // string, ignoring case, is selected and scrolled to the top. An empty
                            // search string matches the first item.
                            for (int i = 0; i < autoComplementList.Items.Count; i++)
                            {
                                if ((autoComplementList.Items[i] as DesignView.CustomControls.AutoComplementList.MyItem).Text.ToLower().StartsWith(findString.ToLower()))
                                {
                                    this.autoComplementList.ClearSelected();
                                    // The list is placed at the caret, shifted left to stay inside
                                    // the editor width, and flipped above the caret when it would
                                    // run past the bottom; otherwise it sits 15 pixels below the
                                    // caret point.
                                    if (scintilla.PointXFromPosition(scintilla.CurrentPos) + autoComplementList.Width > scintilla.Width)
                                    {
                                        this.autoComplementList.Left = scintilla.Right - autoComplementList.Width - 17;
                                    }
                                    else
                                    {
                                        this.autoComplementList.Left = scintilla.PointXFromPosition(scintilla.CurrentPos);
                                    }
                                    if (scintilla.PointYFromPosition(scintilla.CurrentPos) + autoComplementList.Height > scintilla.Height)
                                    {
                                        this.autoComplementList.Top = scintilla.PointYFromPosition(scintilla.CurrentPos) - autoComplementList.Height;
                                    }
                                    else
                                    {
                                        this.autoComplementList.Top = scintilla.PointYFromPosition(scintilla.CurrentPos) + 15;
                                    }
                                    this.autoComplementList.TopIndex = i;
                                    this.autoComplementList.SelectedItem = this.autoComplementList.Items[i];
                                    isMatch = true;
                                    break;
                                }
                            }
                        }
                    }
                    break;
            }

            //显示或隐藏自动输入辅助列表控件
            if (isMatch)
            {
                // The size is reset only when the height differs from 148, so repeated keystrokes
                // do not keep invalidating the list.
                if (this.autoComplementList.Height != 148)
                {
                    this.autoComplementList.ItemHeight = 16;
                    this.autoComplementList.Width = 230;
                    this.autoComplementList.Height = 148;
                    this.autoComplementList.Invalidate();
                }
                this.autoComplementList.Show();
            }
            else
            {
                this.autoComplementList.Disappear();
            }
        }
        /// <summary>
        /// 回车或table键补全
        /// </summary>
        public void keyprocTabOrEnter(Scintilla scintilla, KeyEventArgs e)
        {
            // Does nothing, and leaves the key to the editor, unless the list is visible. Enter
            // inserts only the name before the first '(' of the selected signature, while Tab
            // inserts the signature as stored; DelInputWord first removes the partly typed word,
            // and "_LuaDebugger" gets "()" appended.
            if (autoComplementList.Visible)
            {
                string strFuncText = this.autoComplementList.Funcmorphology.ToString();
                if (e.KeyCode == Keys.Return && strFuncText.Contains("("))
                {
                    strFuncText = Regex.Split(strFuncText, "[(]+", RegexOptions.IgnoreCase)[0];//只保留函数名
                }
                string strKeyword = string.Empty;
                string Category = string.Empty;
                DelInputWord(scintilla, strFuncText);//光标的刷新导致位置的改变
                if (strFuncText == "_LuaDebugger")
                {
                    AddWord(scintilla, strFuncText + "()");
                }
                else
                {
                    AddWord(scintilla, strFuncText);
                }
                e.Handled = true;
                this.tip.Disappear();
                autoComplementList.Disappear();
                // The definition is then looked up in Keywords, LuaKeyWords and NewFuncKeyWords,
                // but not DyncKeyWords, only to read its Category.
                if (Strings.Keywords.ContainsKey(strFuncText))
                {
                    strKeyword = Strings.Keywords[strFuncText].ToString();
                }
                if (string.IsNullOrEmpty(strKeyword) && Strings.LuaKeyWords.ContainsKey(strFuncText) && !string.IsNullOrEmpty(Strings.LuaKeyWords[strFuncText]))
                {
                    strKeyword = Strings.LuaKeyWords[strFuncText];
                    if (strKeyword.EndsWith("-->"))
                    {
                        strKeyword = strKeyword.Substring(0, strKeyword.LastIndexOf("<!--")).Trim();
                    }
                }
                if (string.IsNullOrEmpty(strKeyword) && Strings.NewFuncKeyWords.ContainsKey(strFuncText))
                {
                    strKeyword = Strings.NewFuncKeyWords[strFuncText].ToString();
                }
                if (!string.IsNullOrEmpty(strKeyword))
                {
                    if (!strKeyword.StartsWith(@"<?xml version=""1.0"" encoding=""UTF-8""?>"))
                    {
                        return;
                    }
                    // XML errors are ignored; the text has already been inserted by then.
                    try
                    {

                        XmlDocument xml = new XmlDocument();
                        xml.LoadXml(strKeyword);
                        XmlNode newNode = xml.SelectSingleNode("body");
                        Category = newNode.SelectSingleNode("Category").InnerText;

                        this.tip.Disappear();
                        autoComplementList.Disappear();
                        // AddRequireFile runs for every category except exactly "LAPI";
                        // "LAPI_NOGW" already passes the first test.
                        if (!(Category == "LAPI") || Category=="LAPI_NOGW")
                        {
                            this.AddRequireFile(Category);
                        }

                    }
                    catch
                    {
                    }
                }
            }
        }
        /// <summary>
        /// 按下Insert键补全
        /// </summary>
        public void keyprocInsert(Scintilla scintilla, KeyEventArgs e)
        {
            // The key is consumed and the list closed whenever the list is visible, but the typed
            // word is deleted and replaced only when a definition with a non-empty Sample is
            // found; otherwise the text stays as typed.
            if (autoComplementList.Visible)
            {
                string strFuncText = this.autoComplementList.Funcmorphology.ToString();
                if (strFuncText.Contains("("))
                {
                    strFuncText = Regex.Split(strFuncText, "[(]+", RegexOptions.IgnoreCase)[0];//只保留函数名
                }
                string strKeyword = string.Empty;
                string Category = string.Empty;
                string strSample = string.Empty;

                e.Handled = true;
                autoComplementList.Disappear();
                if (Strings.Keywords.ContainsKey(strFuncText))
                {
                    strKeyword = Strings.Keywords[strFuncText].ToString();
                }
                if (string.IsNullOrEmpty(strKeyword) && Strings.LuaKeyWords.ContainsKey(strFuncText) && !string.IsNullOrEmpty(Strings.LuaKeyWords[strFuncText]))
                {
                    strKeyword = Strings.LuaKeyWords[strFuncText];
                    if (strKeyword.EndsWith("-->"))
                    {
                        strKeyword = strKeyword.Substring(0, strKeyword.LastIndexOf("<!--")).Trim();
                    }
                }
                if (string.IsNullOrEmpty(strKeyword) && Strings.NewFuncKeyWords.ContainsKey(strFuncText))
                {
                    strKeyword = Strings.NewFuncKeyWords[strFuncText].ToString();
                }
                if (!string.IsNullOrEmpty(strKeyword))
                {
                    if (!strKeyword.StartsWith(@"<?xml version=""1.0"" encoding=""UTF-8""?>"))
                    {
                        return;
                    }
                    try
                    {
                        XmlDocument xml = new XmlDocument();
                        xml.LoadXml(strKeyword);
                        XmlNode newNode = xml.SelectSingleNode("body");
                        Category = newNode.SelectSingleNode("Category").InnerText;
                        if (newNode.SelectSingleNode("Sample") != null)
                        {
                            strSample = newNode.SelectSingleNode("Sample").InnerText;
                            if (!string.IsNullOrEmpty(strSample))
                            {
                                DelInputWord(scintilla, strFuncText);//光标的刷新导致位置的改变
                                AddWord(scintilla, strSample);
                            }
                        }

                        this.tip.Disappear();
                        autoComplementList.Disappear();
                        if (!(Category == "LAPI") || Category == "LAPI_NOGW")
                        {
                            this.AddRequireFile(Category);
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// 解析当前Lua代码
        /// </summary>
        public void AutoParseLua()
        {
            // Re-parsing happens only while the structure tree is visible. parseFlag becomes 1
            // when the analysis holds no structures, holds none for this file's name, or the
            // tree's first root node has no children.
            if (MainForm.Instance.luaStructureTreeControl.Visible)
            {
                int parseFlag = 0;
                if (global::LuaMaker.LMDataObjects.LuaAnalysis.GetInstance().StructSetDic.Count == 0)
                {
                    parseFlag = 1;
                }

                if (global::LuaMaker.LMDataObjects.LuaAnalysis.GetInstance().StructSetDic.Count > 0)
                {
                    if (!global::LuaMaker.LMDataObjects.LuaAnalysis.GetInstance().StructSetDic.ContainsKey(Path.GetFileName(this.LuaFileName)))
                    {
                        parseFlag = 1;
                    }
                    else if (MainForm.Instance.luaStructureTreeControl.luaStructureTreeView.Nodes[0].Nodes.Count == 0)
                    {
                        parseFlag = 1;
                    }
                }
                if (parseFlag == 0)
                {
                    // Otherwise the current line alone decides: a function header such as
                    // "function foo(a)", a line holding only "end", or an assignment such as "x =
                    // 1" sets the flag.
                    string strText = this.m_scintillaControl.Lines.Current.Text.Replace("\t", "    ").Replace("\r\n", "");
                    string pattern1 = "^(\\x09)*(\\x20)*function(.)*(\\w)+.*[(]+(\\w)*.*[)]+";
                    MatchCollection matches1 = Regex.Matches(strText, pattern1, RegexOptions.IgnoreCase | RegexOptions.Multiline);
                    if (matches1.Count > 0)
                        parseFlag = 1;
                    pattern1 = "^(\\x09)*(\\x20)*end(\\x20)*$";
                    MatchCollection matches2 = Regex.Matches(strText, pattern1, RegexOptions.IgnoreCase | RegexOptions.Multiline);
                    if (matches2.Count > 0)
                        parseFlag = 1;
                    pattern1 = "^(\\x09)*(\\x20)*(\\w)+\\x20*=.*";
                    MatchCollection matches3 = Regex.Matches(strText, pattern1, RegexOptions.IgnoreCase | RegexOptions.Multiline);
                    if (matches3.Count > 0)
                        parseFlag = 1;
                }
                if (parseFlag == 1)
                {
                    // The same handler as the F7 shortcut.
                    tsbParseLua_Click(null, null);
                }
            }
        }

        /// <summary>
        /// Deletes the word left of the caret; then, when strWord is a dotted name and the word
        /// just before the caret equals its part before the first '.', also deletes that dot and
        /// word. With the caret after "string.fo" and strWord "string.format", "fo" goes first, and
        /// if the word then read before the caret is "string", the dot and "string" go too.
        /// </summary>
        public static void DelInputWord(Scintilla scintilla, string strWord)
        {
            #region 删除未输入完的单词
            string[] aryString = strWord.Split("\r\r".ToCharArray());

            //remove the wordforinput from line
            int tabwidth = scintilla.NativeInterface.GetTabWidth();
            scintilla.Commands.Execute(BindableCommand.DelWordLeft);
            string tabstring = string.Empty;
            tabstring.PadLeft(tabwidth, ' ');
            try
            {
                string currentString = scintilla.Lines.Current.Text.Replace("\r\n", "").Replace("\t", tabstring);//当前行字符串
                int currentPos = scintilla.NativeInterface.GetCurrentPos();
                int column = scintilla.NativeInterface.GetColumn(currentPos);
                // column > 0 keeps currentPos - 1 from falling before the start of the line; any
                // error here is ignored.
                if (column > 0)
                {
                    string wordformer = scintilla.GetWordFromPosition(currentPos - 1);
                    if (strWord.Contains("."))
                    {
                        if (wordformer == strWord.Split('.')[0])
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

            #endregion
        }
        /// <summary>
        /// Inserts strWord at the caret and sets the caret line and each further line the text
        /// spans to the caret line's indentation, rounded up to a whole tab stop: with tab width 4,
        /// an indent of 6 becomes 8 and 8 stays 8. The line count is the number of pieces when
        /// strWord is split on '\r', so "a\r\nb" sets two lines.
        /// </summary>
        public static void AddWord(Scintilla scintilla, string strWord)
        {
            string[] aryString = strWord.Split("\r\r".ToCharArray());
            int tabwidth = scintilla.NativeInterface.GetTabWidth();
            int currentRow = scintilla.Lines.FromPosition(scintilla.CurrentPos).Number;
            int indent = scintilla.Lines[currentRow].Indentation;
            string tabstring = string.Empty;
            tabstring.PadLeft(tabwidth, ' ');
            int remainder = indent % tabwidth;
            if (remainder != 0)
            {
                indent = indent + (tabwidth - remainder);
            }
            scintilla.NativeInterface.InsertText(scintilla.CurrentPos, strWord);
            for (int i = currentRow; i < currentRow + aryString.Length; i++)
            {
                scintilla.NativeInterface.SetLineIndentation(i, indent);
            }
            // The caret is then advanced by the inserted text's length.
            scintilla.CurrentPos += strWord.Length;
        }


        /// <summary>
        /// A left click closes the list and the hover balloon.
        /// </summary>
        void scintillaControl_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                autoComplementList.Disappear();
                balloon.Disappear();
            }
        }
        void scintillaControl_KeyUp(object sender, KeyEventArgs e)
        {
            int len = m_scintillaControl.Text.Length;


        }

        /// <summary>
        /// Looks up the word under the pointer. On lines holding GetData or service=, the word is
        /// first matched against a comma-separated name list taken from the call, so the balloon
        /// can describe several names at once. Descriptions come from DzhChsKeyWords, and while a
        /// Lua state exists a variable of the same name is shown with its value.
        /// </summary>
        void m_scintillaControl_MouseMove(object sender, MouseEventArgs e)
        {
            int pos = ScintillaControl.PositionFromPoint(e.X, e.Y); //获取鼠标所在处的坐标
            string key = ScintillaControl.GetWordFromPosition(pos); //所在坐标的所在字符串
            if (string.IsNullOrEmpty(key))
            {
                balloon.Disappear();
                return;
            }
            string inputValue = string.Empty;
            int currentLine = ScintillaControl.NativeInterface.LineFromPosition(pos);
            string sCurrentLine = ScintillaControl.Lines[currentLine].Text;

            string stabname = string.Empty;
            string formarKey = string.Empty;
            // For a GetData call the names are the text after the first ",{" that follows
            // "GetData(", with trailing '}' removed; a line without that shape raises an index
            // error, which ends the handler.
            if (sCurrentLine.Contains("GetData"))
            {
                try
                {
                    formarKey = Regex.Split(sCurrentLine, "GetData", RegexOptions.IgnoreCase)[1].TrimStart(new char[] { '(' });
                    stabname = Regex.Split(formarKey, ",{", RegexOptions.IgnoreCase)[1].TrimEnd(new char[] { '}' });
                }
                catch (Exception ex)
                {
                    return;
                }
            }
            if (sCurrentLine.Contains("service="))
            {
                try
                {
                    // For a service line, the value after the first '=' of the parameter that
                    // follows "&type" is used: "...&type=k&cols=A,B" gives "A,B".
                    stabname = Regex.Split(sCurrentLine, "&type", RegexOptions.IgnoreCase)[1].TrimStart(new char[] { '(' });
                    formarKey = Regex.Split(stabname, "&", RegexOptions.IgnoreCase)[1];
                    formarKey = Regex.Split(formarKey, "=", RegexOptions.IgnoreCase)[1];
                    stabname = formarKey;
                    if(stabname.Split(' ').Length>1)
                    {
                        stabname = "\"" + stabname.Replace(",", "\",\"")+"\"";
                    }

                }
                catch (Exception ex)
                {
                    return;
                }
                
            }

            string[] arrstr = stabname.Split(',');
            List<string> list = new List<string>();
            for (int i = 0; i < arrstr.Length; i++)
            {
                arrstr[i] = arrstr[i].Replace("\"","");
                list.Add(arrstr[i]);
            }
            string formerstr = string.Empty;
            // If the hovered word is itself one of the names it is kept; otherwise key becomes all
            // names containing it, e.g. "VOL" with "VOL5,AMT,VOL10" gives "VOL5,VOL10", and it
            // stays unchanged when none do.
            if (!list.Contains(key))
            {
                for (int i = 0; i < arrstr.Length; i++)
                {
                    if (arrstr[i].Contains(key))
                    {
                        if (string.IsNullOrEmpty(formerstr))
                        {
                            formerstr = arrstr[i];
                        }
                        else
                        {
                            formerstr = formerstr + "," + arrstr[i];
                        }

                    }
                }
            }
            else
            {
                formerstr = key;
            }
            if (!string.IsNullOrEmpty(formerstr))
            {
                key = formerstr;
            }



            bool isMatch = false;

            Point p = m_scintillaControl.PointToScreen(new Point(e.X, e.Y));

            string strKeyword = string.Empty;

            if (!key.Contains(","))
            {
                if (!Strings.DzhChsKeyWords.ContainsKey(key) && !string.IsNullOrEmpty(formerstr))
                {
                    GetLineChsContent(currentLine);
                }
                // A single name is tried upper-cased as it is, then with "(" and then with "()"
                // appended, so "ma" is looked up as "MA", "MA(" and "MA()".
                inputValue = key.ToUpper();

                if (!Strings.DzhChsKeyWords.ContainsKey(inputValue))
                {
                    inputValue = inputValue + "(";
                }
                if (!Strings.DzhChsKeyWords.ContainsKey(inputValue))
                {
                    inputValue = inputValue + ")";
                }

                if (Strings.DzhChsKeyWords.ContainsKey(inputValue) && !string.IsNullOrEmpty(Strings.DzhChsKeyWords[inputValue]))
                {
                    strKeyword = inputValue.ToLower() + "  " + Strings.DzhChsKeyWords[inputValue];
                    this.balloon.ShowAt(p, key, strKeyword);
                    isMatch = true;
                    MainForm.Instance.myLuaTable.SetColumnChsName();
                }
            }
            else
            {
                // For several names, each one found in DzhChsKeyWords adds a line; the balloon is
                // shown and isMatch set even when none is found.
                if (!Strings.DzhChsKeyWords.ContainsKey(key.ToUpper().Split(new char[] { ',' })[0]) && !string.IsNullOrEmpty(formerstr))
                {
                    GetLineChsContent(currentLine);
                }
                string[] aryString = key.Split(new char[] { ',' });
                for (int i = 0; i < aryString.Length; i++)
                {
                    if (Strings.DzhChsKeyWords.ContainsKey(aryString[i].ToUpper()))
                    {
                        if (string.IsNullOrEmpty(strKeyword))
                        {
                            strKeyword = aryString[i] + "  " + Strings.DzhChsKeyWords[aryString[i].ToUpper()];
                        }
                        else
                        {
                            strKeyword = strKeyword + "\n" + aryString[i] + "  " + Strings.DzhChsKeyWords[aryString[i].ToUpper()];
                        }
                    }
                }
                this.balloon.ShowAt(p, key, strKeyword);
                isMatch = true;
                MainForm.Instance.myLuaTable.SetColumnChsName();
            }
            // While a Lua state exists, the first run-time variable whose name equals key has its
            // value shown in the balloon, after any description.
            if (MainForm.Instance.TheLua != null)
            {
                if (MainForm.Instance.App.LuaVars != null)
                {
                    List<LuaVar> lstLuaVar = MainForm.Instance.App.LuaVars.FindAll(x => x.Name == key);
                    if (lstLuaVar.Count > 0)
                    {
                        LuaVar lvs = lstLuaVar[0];
                        if (lvs.Value != null)
                        {
                            this.balloon.ShowAt(p, lvs.Name, lvs.Value.ToString());
                            isMatch = true;
                        }
                    }
                }
            }
            if (!isMatch)
            {
                balloon.Disappear();
            }
        }

        void m_scintillaControl_MouseLeave(object sender, EventArgs e)
        {
            balloon.Disappear();
        }

        /// <summary>
        /// Only copies m_lineNumberMarginWidth into the width of margin 0.
        /// </summary>
        private void GetDisplayLineNumberFromAppConfig(Scintilla in_scintillaControl)
        {
            in_scintillaControl.Margins.Margin0.Width = this.m_lineNumberMarginWidth;
        }
    }
}
