/*
 * Rewrites a script in the "DTS lua" dialect, held in a Scintilla editor, into plain Lua calls by
 * editing the editor's text in place. TranslateLua drives the work: it waits for a fresh parse
 * when one is needed, strips type words, runs one rewriting pass per construct (data requests,
 * event handlers, timers, order objects, dotted method calls), and finally prepends the collected
 * global definitions and strategy parameters. Most passes share one search cursor, the editor
 * selection. A pass finds a marker, rewrites the whole line through replaceNext, then moves the
 * selection one character into the old match so the next search advances. Handler passes also turn
 * the handler's closing "_End" into "end", so later searches for "_End" reach the next unprocessed
 * block. The parse wait is a ManualResetEvent that the ParseCompleted handler sets.
 */
using System;
using System.Collections.Generic;
using System.Text;

using ScintillaNet;
using System.Windows.Forms;
using System.Drawing.Design;
using StrategyStudio.CustomControls;
using System.Text.RegularExpressions;
using System.IO;
using System.Threading;
using LuaMaker.AntlrParser;
using log4net;
using System.Reflection;
using StrategyStudio.MainForms;
using LuaMaker.LMDataObjects;
using ZentaTix.Admin.Windows.Module.UserDesign;
using SMUtility = ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;

namespace LuaMaker.Util
{
    /// <summary>
    /// Besides the editor, an instance keeps state for one translation: two builders whose text is
    /// prepended at the end, and two name lists that ensure each data handler is moved to the top
    /// at most once.
    /// </summary>
    public class TranslateDTSLua
    {
        /// <summary>
        /// The editor's Text is both input and output. Every pass reads and edits it directly, and
        /// its Selection also serves as the position from which findNextR and replaceNext search.
        /// </summary>
        private ScintillaNet.Scintilla scintillaControl;
        /// <summary>
        /// ParseCompleted writes this flag, possibly on another thread, and TranslateLua reads it
        /// after the wait returns. Marking it volatile makes that read see the written value.
        /// </summary>
        private volatile bool isLuaAnalysisError;
        /// <summary>
        /// Starts unsignalled. TranslateLua resets it before requesting a parse and blocks on it;
        /// ParseCompleted sets it, so translation continues only after the analysis has reported.
        /// </summary>
        private ManualResetEvent parseLock = new ManualResetEvent(false);
        /// <summary>
        /// moveDefineStrategyParameters fills this with the body of the _DefineStrategyParameters
        /// block. TranslateLua prepends it to the editor text as its last edit, so the parameters
        /// end up ahead of the global definitions.
        /// </summary>
        private StringBuilder StrategyParamSB = new StringBuilder();
        /// <summary>
        /// Holds whole global-definition lines cut out by moveGlobalVariablesStart, plus lines
        /// copied by MatchGlobalVariables. moveGlobalVariablesEnd puts them back at the top of the
        /// translated text.
        /// </summary>
        private StringBuilder globalSB = new StringBuilder();
        /// <summary>
        /// 记录所有_GetCommonData定义的数据集
        /// </summary>
        private List<string> allCommonDataNameList = new List<string>();
        /// <summary>
        /// 记录所有_GetDynamicData定义的数据集
        /// </summary>
        private List<string> allOnDynamicDataNameList = new List<string>();

        /// <summary>
        /// ReplaceDotFuncName uses this logger to record exceptions raised while rewriting a single
        /// match.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Delegate signature used to marshal SetLoadingIconStatus onto the editor control's thread
        /// through BeginInvoke.
        /// </summary>
        private delegate void SetLoadingIconDelegate(bool isLoading);

        /// <summary>
        /// The instance works only on this editor. All passes share its text and selection, so a
        /// translation must not run while something else edits the same control.
        /// </summary>
        public TranslateDTSLua(ScintillaNet.Scintilla editor)
        {
            this.scintillaControl = editor;
        }

        public string GetText()
        {
            return scintillaControl.Text;
        }

        /// <summary>
        /// 转换dts lua
        /// </summary>
        public void TranslateLua()
        {
            #region 翻译所有用到的函数

            // Progress advances in steps of onePartValue. lastProgressValue is the step index and
            // is post-incremented at each update, so the bar reads 0, 4, 8 and so on; the 24
            // updates below end at 92.
            int onePartValue = 4;
            int lastProgressValue = 0;
            MainForm.Instance.toolStripStatusLabel1.Text = "开始翻译....";
            MainForm.Instance.loadStateProcess.Visible = true;
            MainForm.Instance.loadStateProcess.Value = onePartValue * (lastProgressValue++);
            isLuaAnalysisError = false;
            // A new parse is needed when the editor changed after the last compile, or when the
            // analysis has not parsed yet. Otherwise the earlier analysis and its global
            // definitions are reused, and isLuaAnalysisError keeps the false value it was just
            // given.
            if (MainForm.Instance.m_luaEditorControl.LastModifiedTime > MainForm.Instance.ModifiedDateAtLastComplie || !LMDataObjects.LuaAnalysis.GetInstance().IsLuaParsed())
            {
                // The handler passes the parse result back through isLuaAnalysisError and releases
                // parseLock.
                LMDataObjects.LuaAnalysis.GetInstance().ParseCompleted += ParseCompleted;
                // Reset first, so the wait below is for this parse and not released by an earlier
                // run's Set.
                parseLock.Reset();
                // The selected tab's control is cast to LuaEditorControl, and only its file name
                // without the directory is passed to ParseLua.
                string luaFileName = Path.GetFileName(((LuaEditorControl)MainForm.Instance.tabControl.SelectedTab.Control).LuaFileName);
                MainForm.Instance.ParseLua(luaFileName, (LuaEditorControl)MainForm.Instance.tabControl.SelectedTab.Control);
                // There is no timeout. The call returns only after ParseCompleted has called Set
                // on parseLock.
                parseLock.WaitOne();
            }

            #region 语法解析失败判断
            // After a failed parse, the progress bar is hidden, the status text is cleared and an
            // exception is thrown, so no rewriting is done on text that did not parse.
            if (isLuaAnalysisError)
            {
                MainForm.Instance.loadStateProcess.Visible = false;
                MainForm.Instance.loadStateProcess.Value = 0;
                MainForm.Instance.toolStripStatusLabel1.Text = "";
                throw new Exception("解析语法失败！！");
            }
            #endregion
            #endregion
            MainForm.Instance.loadStateProcess.Value = onePartValue * (lastProgressValue++);
            // Argument counts are appended to sys_format calls before any argument text is
            // changed, so each count reflects the call as written.
            TranslateSysFormat();
            MainForm.Instance.loadStateProcess.Value = onePartValue * (lastProgressValue++);
            #region 移除格式
            // "_End;" first loses its semicolon, and then a line break is appended after every
            // "_End". Each block closer therefore ends its own line, which the block-moving code
            // needs because it cuts up to the start of the line after "_End".
            scintillaControl.FindReplace.ReplaceAll("_End;", "_End");
            scintillaControl.FindReplace.ReplaceAll("_End", "_End\r\n");
            // Type words are removed together with the following space, so "DTSDate d = x" becomes
            // "d = x". The ".asString" accessor becomes a Lua method call written with ':'.
            scintillaControl.FindReplace.ReplaceAll("DTSDate ", "");
            scintillaControl.FindReplace.ReplaceAll("DTSTime ", "");
            scintillaControl.FindReplace.ReplaceAll("bool ", "");
            scintillaControl.FindReplace.ReplaceAll("DTSEvent ", "");
            scintillaControl.FindReplace.ReplaceAll(".asString", ":asString");
            #endregion
            MainForm.Instance.loadStateProcess.Value = onePartValue * (lastProgressValue++);
            // RemoveUnlessPart also works by plain text replacement over the whole document.
            RemoveUnlessPart();
            MainForm.Instance.loadStateProcess.Value = onePartValue * (lastProgressValue++);
            // Global definition lines are cut out now, before the data passes move handler blocks
            // to the top. moveGlobalVariablesEnd puts them back after all rewriting.
            moveGlobalVariablesStart();
            MainForm.Instance.loadStateProcess.Value = onePartValue * (lastProgressValue++);
            // The data passes run in a fixed order. Request calls come first, so moveCommonData
            // can lift each matching _OnCommonData block to the top; then the handlers themselves
            // are rewritten, then the updates. The dynamic data passes follow the same order.
            TranslateGetCommonData2();
            MainForm.Instance.loadStateProcess.Value = onePartValue * (lastProgressValue++);
            TranslateOnCommonData2();
            MainForm.Instance.loadStateProcess.Value = onePartValue * (lastProgressValue++);
            TranslateUpdateCommonData();
            MainForm.Instance.loadStateProcess.Value = onePartValue * (lastProgressValue++);
            TranslateCreateDynamicData();
            MainForm.Instance.loadStateProcess.Value = onePartValue * (lastProgressValue++);
            TranslateGetDynamicData();
            MainForm.Instance.loadStateProcess.Value = onePartValue * (lastProgressValue++);
            TranslateOnDynamicData();
            MainForm.Instance.loadStateProcess.Value = onePartValue * (lastProgressValue++);
            MainForm.Instance.loadStateProcess.Value = onePartValue * (lastProgressValue++);
            // _RegisterEventObject calls are normalised before the _OnEventDefined handlers are
            // rewritten, and the _DefineEventObject blocks are deleted after both.
            TranslateRegisterEventObject();
            TranslateOnEventDefined();
            MainForm.Instance.loadStateProcess.Value = onePartValue * (lastProgressValue++);
            RemoveDefineEventObject();
            MainForm.Instance.loadStateProcess.Value = onePartValue * (lastProgressValue++);
            TranslateRegisterPrice();
            TranslateOnEventPrice();
            MainForm.Instance.loadStateProcess.Value = onePartValue * (lastProgressValue++);
            // DTSOrderDetailRecordAccess getters are rewritten while that type name is still in
            // the text, because the pass locates objects by it. The DTSOrderResponseAccess word is
            // removed only after TranslateOnEventOrderResponse has read the object name that
            // follows it.
            TranslateDTSOrderDetailRecordAccess();
            TranslateOnEventExecution();
            TranslateOrderDetailRecord();
            TranslateOnEventOrderResponse();
            scintillaControl.FindReplace.ReplaceAll("DTSOrderResponseAccess", "");
            MainForm.Instance.loadStateProcess.Value = onePartValue * (lastProgressValue++);
            TranslateStartTimer();
            TranslateStopTimer();
            TranslateOnEventTimer();
            MainForm.Instance.loadStateProcess.Value = onePartValue * (lastProgressValue++);
            TranslateDTSNewOrderAccess();
            TranslateDTSCancelOrderAccess();
            MainForm.Instance.loadStateProcess.Value = onePartValue * (lastProgressValue++);
            TranslateDTSInternalExecution();
            TranslateDTSBasket();
            MainForm.Instance.loadStateProcess.Value = onePartValue * (lastProgressValue++);
            TranslateGetNumberValue();
            MainForm.Instance.loadStateProcess.Value = onePartValue * (lastProgressValue++);
            // For each of these method names, calls written "receiver.name(args)" become
            // "name(receiver, args)" in TranslateDotFunc. The names are joined into one regex
            // alternation, so each one is used as a pattern exactly as it stands.
            List<string> dotFunctionList = new List<string>();
            dotFunctionList.Add("toString");
            dotFunctionList.Add("toInt");

            dotFunctionList.Add("setBAMapID");
            dotFunctionList.Add("setIssueCode");
            dotFunctionList.Add("setMarketCode");
            dotFunctionList.Add("setProductCode");
            dotFunctionList.Add("setBuySell");
            dotFunctionList.Add("setMarginFlag");
            dotFunctionList.Add("setDealerID");
            dotFunctionList.Add("setModelID");
            dotFunctionList.Add("setWaveID");
            dotFunctionList.Add("appendOrder");
            dotFunctionList.Add("setOnlineOfflineType");
            dotFunctionList.Add("setOwnerID");
            dotFunctionList.Add("setTradeCode");
            dotFunctionList.Add("setSummaryOrderID");
            dotFunctionList.Add("setDetailOrderID");
            dotFunctionList.Add("setCondition");
            dotFunctionList.Add("setPrice");
            dotFunctionList.Add("setQuantity");
            dotFunctionList.Add("setBASubID");
            dotFunctionList.Add("setPositionCheckID");
            dotFunctionList.Add("setSenderID");
            dotFunctionList.Add("setGeneralString1");
            dotFunctionList.Add("setReserveInt1");
            dotFunctionList.Add("setReserveInt2");
            dotFunctionList.Add("setReserveString2");
            dotFunctionList.Add("setGeneralInt1");
            dotFunctionList.Add("setExecutionPrice");
            dotFunctionList.Add("setExecutionQuantity");
            dotFunctionList.Add("setExecutionType");
            dotFunctionList.Add("setExecutionTime");
            dotFunctionList.Add("setCorpCode");
            dotFunctionList.Add("setLimitType");

            dotFunctionList.Add("_SetFld");
            dotFunctionList.Add("_SaveData");
            dotFunctionList.Add("_Clear");

            TranslateDotFunc(dotFunctionList);

            // Text is prepended twice: first the saved globals, then the strategy parameter body.
            // The final text therefore starts with the parameters, then the globals, then the
            // translated script.
            moveGlobalVariablesEnd();
            MainForm.Instance.loadStateProcess.Value = onePartValue * (lastProgressValue++);
            moveDefineStrategyParameters();
            // moveDefineStrategyParameters has already removed the block from the editor and left
            // its body in StrategyParamSB. Appending the current text to that builder puts the
            // body in front of everything else.
            scintillaControl.Text = StrategyParamSB.Append(scintillaControl.Text).ToString();
            MainForm.Instance.loadStateProcess.Value = onePartValue * (lastProgressValue++);

            MainForm.Instance.loadStateProcess.Visible = false;
            MainForm.Instance.toolStripStatusLabel1.Text = "翻译完成";
            MainForm.Instance.loadStateProcess.Value = onePartValue * (lastProgressValue++);
        }

        /// <summary>
        /// 翻译所有sys_format函数
        /// </summary>
        public void TranslateSysFormat()
        {
            // Works from the top of the text. Each "sys_format" followed by optional spaces and
            // "(" gets its argument count appended, as counted by GetCommaCount(int). For example,
            // sys_format("%d,%d", a, b) becomes sys_format3(...).
            scintillaControl.Caret.Goto(0);
            string sysFormat = @"sys_format\s*\(";
            Regex OnEventRegex = new Regex(sysFormat);
            Range matchR = scintillaControl.FindReplace.Find(OnEventRegex);
            while (matchR != null)
            {
                int matchStartPos = matchR.Start;

                int commaCount = GetCommaCount(matchStartPos);

                // The replacement is limited to matchR, so only this occurrence changes.
                // "sys_format3(" no longer matches the pattern, so a call cannot be counted twice.
                scintillaControl.FindReplace.ReplaceAll(matchR, "sys_format", "sys_format" + commaCount.ToString());

                // The next search starts one character into the old match, which guarantees
                // progress. Most passes below step forward in this same way.
                scintillaControl.Selection.Start = matchR.Start;
                scintillaControl.Selection.End = matchR.Start + 1;
                matchR = scintillaControl.FindReplace.FindNext(OnEventRegex);
            }
        }

        /// <summary>
        /// 获得函数调用参数中逗号个数(注：不能匹配第一个参数如果是字符串且字符串中包含逗号例如："a,b"这种情况,需要更改为本成员函数带两个参数的重载方法)
        /// </summary>
        /// <param name="functionCall"></param>
        /// <returns></returns>
        private int GetCommaCount(string functionCall)
        {
            // Tracks depth: "(" raises leftBracketCnt, ")" lowers it, and an opening double quote
            // raises it until the closing quote lowers it again. Commas inside strings or nested
            // calls therefore sit at depth 2 or more and are ignored. For example, "f(g(a,b),c)"
            // gives 2, "f(\"a,b\",c)" gives 2 and "f()" gives 1.
            int leftBracketCnt = 0;
            int doubleQuoteCnt = 0;
            int count = 0;
            char[] charArray = functionCall.ToCharArray();
            foreach (char c in charArray)
            {
                if (c == '(')
                {
                    leftBracketCnt++;
                }
                else if (c == '\"')
                {
                    // doubleQuoteCnt alternates between 0 and 1, so quotes are read as open/close
                    // pairs in the order they appear.
                    if (doubleQuoteCnt == 0)
                    {
                        doubleQuoteCnt++;
                        leftBracketCnt++;
                    }
                    else if (doubleQuoteCnt == 1)
                    {
                        doubleQuoteCnt--;
                        leftBracketCnt--;
                    }
                }
                else
                {
                    // A comma or a ")" at depth 1 counts, and the closing ")" is counted before
                    // the depth drops. The result is therefore one more than the number of
                    // top-level commas.
                    if (c == ',' || c == ')')
                    {
                        if (leftBracketCnt == 1)
                        {
                            count++;
                        }
                    }
                    if (c == ')')
                    {
                        leftBracketCnt--;
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// 获得sys_format函数调用参数中逗号个数
        /// </summary>
        /// <param name="startPos"></param>
        /// <returns></returns>
        private int GetCommaCount(int startPos)
        {
            // Reads characters directly from the editor, starting at startPos, which points at the
            // function name. Until the first "(" the loop only skips characters; once started, it
            // stops when the depth returns to 0 at the matching ")". Counting follows the same
            // rules as the string overload.
            int leftBracketCnt = 0;
            int doubleQuoteCnt = 0;
            int count = 0;
            bool isStart = false;
            // Worked example, starting at sys_format("%d,%d", a, b): the name is skipped, "("
            // gives depth 1, and the quoted text runs at depth 2, so its comma is ignored. The two
            // commas count 1 and 2, and ")" counts 3 and ends the loop.
            while ((!isStart && leftBracketCnt == 0) || (isStart && leftBracketCnt > 0))
            {
                char c = scintillaControl.CharAt(startPos++);
                if (c == '(')
                {
                    leftBracketCnt++;
                    isStart = true;
                }
                else if (c == '\"')
                {
                    if (doubleQuoteCnt == 0)
                    {
                        doubleQuoteCnt++;
                        leftBracketCnt++;
                    }
                    else if (doubleQuoteCnt == 1)
                    {
                        doubleQuoteCnt--;
                        leftBracketCnt--;
                    }
                }
                else
                {
                    if (c == ',' || c == ')')
                    {
                        if (leftBracketCnt == 1)
                        {
                            count++;
                        }
                    }
                    if (c == ')')
                    {
                        leftBracketCnt--;
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// Deletes Lua comments from the editor text in two passes: first block comments opened by
        /// "--[[", then line comments opened by "--". A marker that has an odd number of double
        /// quotes before it on its line is treated as inside a string literal and left alone.
        /// </summary>
        public void RemoveComments()
        {
            scintillaControl.Caret.Goto(0);
            // In the block pass, each "--[[" is paired with the next "]]" after it. The text from
            // the opener through the end of "]]" is deleted, across several lines when the closer
            // is on a later line.
            Range matchStart = this.findNextR(false, "--[[");
            while (matchStart != null)
            {
                if (matchStart.StartingLine.Number == matchStart.EndingLine.Number)
                {
                    // The selection is collapsed onto the opener so that the search for "]]"
                    // starts there, not after some earlier closer.
                    scintillaControl.Selection.Start = matchStart.Start;
                    scintillaControl.Selection.End = matchStart.Start;
                    Range matchEnd = this.findNextR(false, "]]");
                    // The quote-parity test is applied only when opener and closer share a line.
                    // For a block spanning lines, the text before the opener is not checked.
                    if (matchStart.StartingLine.Number == matchEnd.StartingLine.Number)
                    {
                        string startLineStr = matchStart.StartingLine.Text;
                        int indexStart = startLineStr.IndexOf("--[[");
                        string sbefore = startLineStr.Substring(0, indexStart);
                        int beforeCount = getCharCount(sbefore, '"');
                        
                        int indexEnd = startLineStr.IndexOf("]]");
                        string sAfter = startLineStr.Substring(indexEnd + 2, startLineStr.Length - indexEnd - 2);
                        int afterCount = getCharCount(sAfter, '"');
                        // An odd quote count before the marker means it is inside a string, so the
                        // match is skipped and the search moves on past it.
                        if(beforeCount % 2 == 1)
                        {
                            scintillaControl.Selection.Start = matchStart.Start;
                            scintillaControl.Selection.End = matchStart.Start + 1;
                            matchStart = this.findNextR(false, "--[[");
                            continue;
                        }
                    }
                    
                    scintillaControl.Selection.Start = matchStart.Start;
                    scintillaControl.Selection.End = matchEnd.End;
                    scintillaControl.NativeInterface.Clear();
                }
                // After a deletion, the opener's old start is where the following text now begins.
                // Searching from there does not skip a comment that comes right after.
                scintillaControl.Selection.Start = matchStart.Start;
                scintillaControl.Selection.End = matchStart.Start;
                matchStart = this.findNextR(false, "--[[");
            }
            // In the line pass, everything from "--" to the end of its line is deleted. For
            // example, x = 1 -- note keeps "x = 1 ", while s = "a--b" has one quote before the
            // marker and stays unchanged.
            scintillaControl.Caret.Goto(0);
            Range commentStart = this.findNextR(false, "--");
            while (commentStart != null)
            {
                string startLineStr = commentStart.StartingLine.Text;
                if (startLineStr != null && startLineStr.Length > 0)
                {
                    scintillaControl.Selection.Start = commentStart.StartingLine.StartPosition;
                    scintillaControl.Selection.End = commentStart.Start;
                    string sbefore = scintillaControl.Selection.Text;
                    scintillaControl.Selection.Start = commentStart.End;
                    scintillaControl.Selection.End = commentStart.StartingLine.EndPosition;
                    string sAfter = scintillaControl.Selection.Text;
                    int beforeCount = getCharCount(sbefore, '"');
                    int afterCount = getCharCount(sAfter, '"');
                    // An odd quote count means the marker lies inside a string, so the search
                    // steps one character past it and continues.
                    if (beforeCount % 2 == 1)
                    {
                        scintillaControl.Selection.Start = commentStart.Start;
                        scintillaControl.Selection.End = commentStart.Start + 1;
                        commentStart = this.findNextR(false, "--");
                        continue;
                    }
                }
                
                if (commentStart.StartingLine.Number == commentStart.EndingLine.Number)
                {
                    scintillaControl.Selection.Start = commentStart.Start;
                    scintillaControl.Selection.End = commentStart.StartingLine.EndPosition;
                    scintillaControl.NativeInterface.Clear();
                }

                // Searching resumes one character past where the removed comment began.
                scintillaControl.Selection.Start = commentStart.Start;
                scintillaControl.Selection.End = commentStart.Start + 1;
                commentStart = this.findNextR(false, "--");
            }
        }

        /// <summary>
        /// Counts occurrences of c by comparing lengths before and after removing all of them. For
        /// example, the text a "b" c with '"' gives 2.
        /// </summary>
        private int getCharCount(string text, char c)
        {
            int count = 0;
            string tempText = text.Replace(c.ToString(), string.Empty);
            count = text.Length - tempText.Length;
            return count;
        }
        /// <summary>
        /// Turns each line that gets a DTSOrderDetailRecordAccess through ".OrderDetailRecord" into
        /// a call that builds the record from its variable name and a position. For example,
        /// "\tDTSOrderDetailRecordAccess rec = e.OrderDetailRecord" becomes "\tlocal rec =
        /// LuaMakerOnExecutionOrder(\"rec\", N)", where N is matchR.Start, the match's character
        /// offset in the editor at that moment.
        /// </summary>
        private void TranslateOrderDetailRecord()
        {
            //找到所有的.OrderDetailRecord，并对相应参数取出。
            scintillaControl.Caret.Goto(0);
            Range matchR = findNextR(false, ".OrderDetailRecord");
            while (matchR != null)
            {
                //对内容进行替换
                if (matchR.StartingLine.Number == matchR.EndingLine.Number)
                {
                    string matchLine = matchR.StartingLine.Text;

                    string indexStr, varName, regrexStr, replaceStr;
                    int tabCount, indexTemp;
                    Range tempRange;

                    indexStr = matchR.Start.ToString();

                    // The text after the type name is split at '='. The part before the '=', with
                    // spaces removed, is the variable name.
                    string temp = matchLine.Split(new string[] { "DTSOrderDetailRecordAccess" },
                        StringSplitOptions.RemoveEmptyEntries)[1];
                    varName = temp.Split('=')[0];
                    varName = varName.Replace(" ", "");


                    regrexStr = @"\w*\W*.OrderDetailRecord";
                    Regex tempRegex = new Regex(regrexStr, RegexOptions.IgnoreCase | RegexOptions.Compiled);

                    replaceStr = "local " + varName + " = LuaMakerOnExecutionOrder(" + "\"" + varName + "\", "
                        + indexStr + @")" + "\r\n";

                    // Splitting on tab gives one more piece than there are tab characters on the
                    // line, so the loop adds exactly that many leading tabs. Two tabs anywhere on
                    // the line give two leading tabs.
                    tabCount = matchLine.Split('\t').Length;
                    for (indexTemp = 1; indexTemp < tabCount; indexTemp++)
                        replaceStr = "\t" + replaceStr;

                    // This two-step replace appears throughout. The first replaceNext normally
                    // only locates the next occurrence of the whole line text; Select makes that
                    // occurrence the selection; the second call then replaces it, because the
                    // selection now equals exactly that text.
                    tempRange = replaceNext(matchLine, replaceStr);
                    tempRange.Select();
                    replaceNext(matchLine, replaceStr);

                }
                scintillaControl.Selection.Start = matchR.Start;
                scintillaControl.Selection.End = matchR.Start + 1;
                matchR = findNextR(false, ".OrderDetailRecord");
            }
        }

        /// <summary>
        /// Converts "receiver.getNumberValue(" into "getNumberValue(receiver", one line at a time,
        /// with Replacenvr building each replacement. For example, v = obj.getNumberValue() becomes
        /// v = getNumberValue(obj).
        /// </summary>
        private void TranslateGetNumberValue()
        {
            //找到所有的getNumberValue函数
            scintillaControl.Caret.Goto(0);
            Range matchR = findNextR(false, ".getNumberValue(");
            while (matchR != null)
            {
                //对整行进行替换
                if (matchR.StartingLine.Number == matchR.EndingLine.Number)
                {
                    string matchLine = matchR.StartingLine.Text;

                    //匹配正则式，需要用小括号将匹配的内容放在其中 
                    string regrexStr = @"[-+*/%<>= (][^-+*/%<>= (]*\s*.getNumberValue\(";

                    // The pattern must start at an operator, a space or "(", so the receiver is
                    // the run of non-delimiter characters before ".getNumberValue(". A receiver at
                    // the very start of the line has no delimiter before it and is not matched.
                    Regex regex = new Regex(regrexStr, RegexOptions.IgnoreCase | RegexOptions.Compiled);
                    string replaceStr = regex.Replace(matchLine,
                            new MatchEvaluator(Replacenvr));

                    Range tempRange = replaceNext(matchLine, replaceStr);
                    tempRange.Select();
                    replaceNext(matchLine, replaceStr);

                }
                scintillaControl.Selection.Start = matchR.Start;
                scintillaControl.Selection.End = matchR.Start + 1;
                matchR = findNextR(false, ".getNumberValue(");
            }
        }
        private static string Replacenvr(Match m)
        {
            // Every match starts with its delimiter, so index is 0 and the receiver runs from
            // position 1 up to ".getNumberValue". For " obj.getNumberValue(", matchstr is "obj";
            // "obj." is removed and "obj" is inserted after the parenthesis, giving "
            // getNumberValue(obj".
            string s1 = m.ToString();
            int index = 0;
            if (s1.IndexOfAny(new char[] { '-', '+', '*', '/', '%', '<', '>', '=', ' ', '(' }) != -1)
            {
                index = s1.IndexOfAny(new char[] { '-', '+', '*', '/', '%', '<', '>', '=', ' ', '(' });
            }
            int index1 = s1.IndexOf(".getNumberValue");
            string matchstr = s1.Substring(index + 1, index1 - index - 1);
            matchstr = matchstr.Trim();

            string newstr = s1.Replace(matchstr + ".", "");
            newstr = newstr.Replace("getNumberValue(", "getNumberValue(" + matchstr);
            return newstr;

        }

        /// <summary>
        /// Rewrites an _OnEventExecution declaration line into a Lua function header named after
        /// the event, then lets TranslateLuaTable rewrite the getters inside the handler. Only
        /// lines that split into exactly three comma parts are rewritten.
        /// </summary>
        private void TranslateOnEventExecution()
        {
            //找到所有的_OnEventExecution，并对相应参数取出。
            scintillaControl.Caret.Goto(0);
            Range matchR = findNextR(false, "_OnEventExecution");
            while (matchR != null)
            {
                //对内容进行替换
                if (matchR.StartingLine.Number == matchR.EndingLine.Number)
                {
                    string matchLine = matchR.StartingLine.Text;

                    string[] line = matchLine.Split(new string[] { "," },
                        StringSplitOptions.RemoveEmptyEntries);
                    if (line != null && line.Length == 3)
                    {
                        // Example: _OnEventExecution(eventName="E1", eventParameter={},
                        // DTSInternalExecution ie) becomes function _OnEventExecutionE1(ie), then
                        // a tab and ie = LuaMakerOnEventExecution("E1"), then a line break. Any
                        // text before the marker on the line is kept in front.
                        string functionBegin = string.Empty;
                        string eventName = line[0];
                        string eventParameter = line[1];
                        string strOut = line[2];

                        //第一个参数判断
                        int index1 = line[0].IndexOf("_OnEventExecution(");
                        if (index1 != -1)
                        {
                            // 18 is the length of "_OnEventExecution(", so temp is the first
                            // argument's text. An argument counts as named when it has '=' before
                            // a complete quoted value, or '=' and no quote at all. eventName="E1"
                            // is named and yields "E1"; "a=b" is positional, because its '=' comes
                            // after the first quote.
                            string temp = eventName.Substring(index1 + 18, eventName.Length - (index1 + 18));
                            //如果有 =, 而且=在双引号左边，并且第一个双引号和最后一个双引号不同  ||   没有双引号
                            if ((temp.IndexOf("=") != -1 && temp.IndexOf("=") < temp.IndexOf("\"")
                                && temp.IndexOf("\"") < temp.LastIndexOf("\"")) || 
                                (temp.IndexOf("=") != -1 && temp.IndexOf("\"") == -1)) 
                            {
                                int index2 = temp.IndexOf("=");
                                eventName = temp.Substring(index2 + 1, temp.Length - (index2 + 1));
                            }
                            else
                            {
                                eventName = temp;
                            }
                            // Quotes are trimmed from both ends so the event name can be appended
                            // to the function name: "E1" gives _OnEventExecutionE1.
                            eventName = eventName.TrimStart(new char[]{'\"'});
                            eventName = eventName.TrimEnd(new char[]{'\"'});

                            // tempStr keeps whatever came before the marker on the line, such as
                            // indentation.
                            string tempStr = line[0].Substring(0, index1);
                            functionBegin = tempStr + "function _OnEventExecution" + eventName + "(";
                        }

                        //第二个参数判断
                        if ((line[1].IndexOf("=") != -1 && line[1].IndexOf("=") < line[1].IndexOf("\"")
                            && line[1].IndexOf("\"") < line[1].LastIndexOf("\"")) ||
                            (line[1].IndexOf("=") != -1 && line[1].IndexOf("\"") == -1))  
                        {
                            // The second argument follows the same named-argument rule:
                            // eventParameter={} yields {}.
                            int index2 = line[1].IndexOf("=");
                            eventParameter = line[1].Substring(index2 + 1, line[1].Length - (index2 + 1));
                        }

                        //第三个参数判断
                        string localObjectName = string.Empty;
                        // The third part is expected to read "type name)". When it has exactly two
                        // words, the second word minus everything from ")" becomes the local table
                        // name: " DTSInternalExecution ie)" gives strOut "ie)" and localObjectName
                        // "ie". Otherwise localObjectName stays empty and strOut keeps the raw
                        // part.
                        string[] subLine = line[2].Split(new char[] { ' ' },
                        StringSplitOptions.RemoveEmptyEntries);
                        if (subLine != null && subLine.Length == 2)
                        {
                            strOut = subLine[1];
                            int index2 = strOut.IndexOf(")");
                            localObjectName = strOut.Substring(0, index2);
                        }

                        // An event parameter of "{}" means there is none, so the header gets only
                        // the out parameter. Otherwise it gets "param,ie)".
                        if (eventParameter.Contains("{}"))
                        {
                            functionBegin += strOut;
                        }
                        else
                        {
                            functionBegin += eventParameter + "," + strOut;
                        }
                        // All semicolons in the header are removed before the assignment is added.
                        functionBegin = functionBegin.Replace(";", "");

                        functionBegin += "\t" + localObjectName + " = LuaMakerOnEventExecution(\"" + eventName + "\")" + "\r\n";

                        Range tempRange = replaceNext(matchLine, functionBegin);
                        tempRange.Select();
                        replaceNext(matchLine, functionBegin);

                        // TranslateLuaTable searches from the current selection, which is on the
                        // rewritten line. It therefore works on this handler up to its next "_End"
                        // and turns that "_End" into "end".
                        TranslateLuaTable(localObjectName);
                    }
                }
                // The search may find the rewritten header again. That line no longer splits into
                // three comma parts, so the loop steps over it.
                scintillaControl.Selection.Start = matchR.Start;
                scintillaControl.Selection.End = matchR.Start + 1;
                matchR = findNextR(false, "_OnEventExecution");
            }
        }

        #region OnEventOrderResponse
        /// <summary>
        /// Performs the same header rewrite as TranslateOnEventExecution for _OnEventOrderResponse
        /// lines, with the assignment placed right after the header without a tab. It then rewrites
        /// the handler's DTSOrderResponseAccess object and its getters.
        /// </summary>
        private void TranslateOnEventOrderResponse()
        {
            //找到所有的_OnEventOrderResponse，并对相应参数取出。
            scintillaControl.Caret.Goto(0);
            Range matchR = findNextR(false, "_OnEventOrderResponse");
            while (matchR != null)
            {
                //对内容进行替换
                if (matchR.StartingLine.Number == matchR.EndingLine.Number)
                {
                    string matchLine = matchR.StartingLine.Text;

                    string[] line = matchLine.Split(new string[] { "," },
                        StringSplitOptions.RemoveEmptyEntries);
                    if (line != null && line.Length == 3)
                    {
                        string functionBegin = string.Empty;
                        string eventName = line[0];
                        string eventParameter = line[1];
                        string strOut = line[2];

                        //第一个参数判断
                        int index1 = line[0].IndexOf("_OnEventOrderResponse(");
                        if (index1 != -1)
                        {
                            // The offset is the length of "_OnEventOrderResponse(", so temp is the
                            // first argument's text.
                            string temp = eventName.Substring(index1 + "_OnEventOrderResponse(".Length, eventName.Length - (index1 + "_OnEventOrderResponse(".Length));
                            //如果有 =, 而且=在双引号左边，并且第一个双引号和最后一个双引号不同  ||   没有双引号
                            if ((temp.IndexOf("=") != -1 && temp.IndexOf("=") < temp.IndexOf("\"")
                                && temp.IndexOf("\"") < temp.LastIndexOf("\"")) || 
                                (temp.IndexOf("=") != -1 && temp.IndexOf("\"") == -1))
                            {
                                int index2 = temp.IndexOf("=");
                                eventName = temp.Substring(index2 + 1, temp.Length - (index2 + 1));
                            }
                            else
                            {
                                eventName = temp;
                            }
                            eventName = eventName.TrimStart(new char[] { '\"' });
                            eventName = eventName.TrimEnd(new char[] { '\"' });

                            string tempStr = line[0].Substring(0, index1);
                            functionBegin = tempStr + "function _OnEventOrderResponse" + eventName + "(";
                        }

                        //第二个参数判断
                        if ((line[1].IndexOf("=") != -1 && line[1].IndexOf("=") < line[1].IndexOf("\"")
                            && line[1].IndexOf("\"") < line[1].LastIndexOf("\"")) ||
                            (line[1].IndexOf("=") != -1 && line[1].IndexOf("\"") == -1))  
                        {
                            int index2 = line[1].IndexOf("=");
                            eventParameter = line[1].Substring(index2 + 1, line[1].Length - (index2 + 1));
                        }

                        //第三个参数判断
                        string localObjectName = string.Empty;
                        string[] subLine = line[2].Split(new char[] { ' ' },
                        StringSplitOptions.RemoveEmptyEntries);
                        if (subLine != null && subLine.Length == 2)
                        {
                            strOut = subLine[1];
                            int index2 = strOut.IndexOf(")");
                            localObjectName = strOut.Substring(0, index2);
                        }

                        if (eventParameter.Contains("{}"))
                        {
                            functionBegin += strOut;
                        }
                        else
                        {
                            functionBegin += eventParameter + "," + strOut;
                        }
                        functionBegin = functionBegin.Replace(";", "");

                        functionBegin += localObjectName + " = LuaMakerOnEventExecution(\"" + eventName + "\")" + "\r\n";

                        Range tempRange = replaceNext(matchLine, functionBegin);
                        tempRange.Select();
                        replaceNext(matchLine, functionBegin);

                        // The response-access variable is read from the next line holding
                        // "DTSOrderResponseAccess" after the current selection. For example,
                        // "DTSOrderResponseAccess ora;" gives "ora".
                        string ora = GetDTSOrderResponseAccess();
                        string regex = string.Format("{0}.getMessage({1})", localObjectName , ora);
                        string replace = string.Format("{0} = {1}.Message", ora, localObjectName);
                        // ReplaceAll covers the whole document: every "resp.getMessage(ora)" for
                        // this handler's two names becomes "ora = resp.Message".
                        scintillaControl.FindReplace.ReplaceAll(regex, replace);

                        // The original match is selected again before each helper, so both search
                        // from the handler's start. TranslateOrderResponseAccess leaves "_End"
                        // untouched, so TranslateLuaTable still finds the same closer and converts
                        // it.
                        matchR.Select();
                        TranslateOrderResponseAccess(ora);
                        matchR.Select();
                        TranslateLuaTable(localObjectName);

                    }
                }
                // The rewritten header has "function " (9 characters) inserted before the marker,
                // which now starts 9 characters later. Starting the next search 10 characters in
                // steps past it.
                scintillaControl.Selection.Start = matchR.Start + 10;
                scintillaControl.Selection.End = matchR.Start + 11;
                matchR = findNextR(false, "_OnEventOrderResponse");
            }
        }
        #endregion

        /// <summary>
        /// Returns the text after "DTSOrderResponseAccess" on the first line after the selection
        /// that contains it, with spaces, semicolons and line breaks removed. Returns an empty
        /// string when there is no such line.
        /// </summary>
        private string GetDTSOrderResponseAccess()
        {
            string var = string.Empty;
            Range temp = findNextR(false, "DTSOrderResponseAccess");
            if (temp != null)
            {
                string s = temp.StartingLine.Text;
                int index = s.IndexOf("DTSOrderResponseAccess");
                if (index != -1)
                {
                    var = s.Substring(index + "DTSOrderResponseAccess".Length, s.Length - index - ("DTSOrderResponseAccess".Length));
                    var = var.Replace(" ", "").Replace(";", "").Replace("\n", "").Replace("\r", "");
                }
            }
            return var;
        }

        private void TranslateOrderResponseAccess(string ora)
        {
            ora = ora.Replace(")", "").Replace(" ", "").Replace("\r", "").Replace("\n", "");
            // Within the current handler, meaning before the line of the next "_End", each
            // "ora.getX()" becomes "ora.X". endR is read once; lines are rewritten in place, so
            // line numbers, and with them the bound, stay valid.
            Range endR = findNextR(false, "_End");
            int endLineNumber = endR.EndingLine.Number;
            Range matchR = findNextR(false, ora + ".get");
            while (matchR != null && matchR.EndingLine.Number < endLineNumber)
            {
                if (matchR.StartingLine.Number == matchR.EndingLine.Number)
                {
                    string matchLine = matchR.StartingLine.Text;
                    //匹配正则式，需要用小括号将匹配的内容放在其中 
                    string regrexStr = ora + @".get\w+([-+.]\w+)*\s*[(][)]";

                    // The dot after the object name is a regex any-character. ReplaceCC turns a
                    // match such as "ora.getPrice()" into "ora.Price".
                    Regex tempRegex = new Regex(regrexStr, RegexOptions.IgnoreCase | RegexOptions.Compiled);
                    string replaceStr = tempRegex.Replace(matchLine,
                            new MatchEvaluator(ReplaceCC));

                    Range tempRange = replaceNext(matchLine, replaceStr);
                    tempRange.Select();
                    replaceNext(matchLine, replaceStr);
                }
                scintillaControl.Selection.Start = matchR.Start;
                scintillaControl.Selection.End = matchR.Start + 1;
                matchR = findNextR(false, ora + ".get");
            }
        }

        /// <summary>
        /// 翻译_DefineDTSBasket函数
        /// </summary>
        private void TranslateDTSBasket()
        {
            // Removes the DTSBasket type word and its trailing space wherever it occurs.
            scintillaControl.FindReplace.ReplaceAll("DTSBasket ", "");
        }

        /// <summary>
        /// 对DTSInternalExecution进行替换
        /// </summary>
        private void TranslateDTSInternalExecution()
        {
            // Like the other type-word passes, this removes the word plus one trailing space by
            // plain replacement over the whole text.
            scintillaControl.FindReplace.ReplaceAll("DTSInternalExecution ", "");
        }

        private void TranslateDTSCancelOrderAccess()
        {
            scintillaControl.FindReplace.ReplaceAll("DTSCancelOrderAccess ", "");
        }

        private void TranslateDTSNewOrderAccess()
        {
            scintillaControl.FindReplace.ReplaceAll("DTSNewOrderAccess ", "");
        }


        /// <summary>
        /// 将_StopTimer转换成StopTimer函数
        /// </summary>
        private void TranslateStopTimer()
        {
            // Rewrites one-argument _StopTimer calls. A named argument such as
            // _StopTimer(eventName="T1"); becomes _StopTimer("T1") followed by a line break,
            // keeping any text before the marker.
            scintillaControl.Caret.Goto(0);
            Range matchR = findNextR(false, "_StopTimer");
            while (matchR != null)
            {
                //对内容进行替换
                if (matchR.StartingLine.Number == matchR.EndingLine.Number)
                {
                    string matchLine = matchR.StartingLine.Text;

                    string[] line = matchLine.Split(new string[] { "," },
                        StringSplitOptions.RemoveEmptyEntries);
                    // Lines that contain a comma are not rewritten.
                    if (line != null && line.Length == 1)
                    {
                        string eventName = line[0];
                        string functionBegin = matchLine;

                        //第一个参数判断
                        if ((line[0].IndexOf("=") != -1 && line[0].IndexOf("=") < line[0].IndexOf("\"")
                            && line[0].IndexOf("\"") < line[0].LastIndexOf("\"")) ||
                            (line[0].IndexOf("=") != -1 && line[0].IndexOf("\"") == -1)) 
                        {
                            int index1 = line[0].IndexOf("\"");
                            int index2 = line[0].LastIndexOf("\"");
                            // The event name is the text between the first and the last quote of
                            // the line.
                            eventName = line[0].Substring(index1 + 1, index2 - index1 - 1);
                            int index3 = line[0].IndexOf("_StopTimer");
                            string tempStr = line[0].Substring(0, index3);
                            functionBegin = tempStr + "_StopTimer(\"" + eventName + "\")" + "\r\n";
                        }

                        // When the argument has no '=', functionBegin stays the matched line, which
                        // is kept as it is.
                        Range tempRange = replaceNext(matchLine, functionBegin);
                        tempRange.Select();
                        replaceNext(matchLine, functionBegin);
                    }
                }
                scintillaControl.Selection.Start = matchR.Start;
                scintillaControl.Selection.End = matchR.Start + 1;
                matchR = findNextR(false, "_StopTimer");
            }
        }

        /// <summary>
        /// 将_OnEventTimer转换成_OnEventTimer函数
        /// </summary>
        private void TranslateOnEventTimer()
        {
            // Turns _OnEventTimer(eventName="T1") lines into function _OnEventTimerT1() followed
            // by a line break, then changes the next "_End" after the header into "end". The event
            // name is taken between the first and last quote of the first comma part; anything
            // after a comma is dropped.
            scintillaControl.Caret.Goto(0);
            Range matchR = findNextR(false, "_OnEventTimer");
            while (matchR != null)
            {
                //对内容进行替换
                if (matchR.StartingLine.Number == matchR.EndingLine.Number)
                {
                    string matchLine = matchR.StartingLine.Text;

                    string[] line = matchLine.Split(new string[] { "," },
                        StringSplitOptions.RemoveEmptyEntries);
                    if (line != null && line.Length > 0)
                    {
                        string functionBegin = string.Empty;
                        string eventName = line[0];

                        //第一个参数判断
                        if ((line[0].IndexOf("=") != -1 && line[0].IndexOf("=") < line[0].IndexOf("\"")
                            && line[0].IndexOf("\"") < line[0].LastIndexOf("\"")) || 
                            (line[0].IndexOf("=") != -1 && line[0].IndexOf("\"") == -1))  
                        {
                            int index1 = line[0].IndexOf("\"");
                            int index2 = line[0].LastIndexOf("\"");
                            eventName = line[0].Substring(index1 + 1, index2 - index1 - 1);
                            int index3 = line[0].IndexOf("_OnEventTimer");
                            string tempStr = line[0].Substring(0, index3);
                            // The Replace of ";" applies only to the "()\r\n" literal, not to the
                            // whole header.
                            functionBegin = tempStr + "function _OnEventTimer" + eventName + "()\r\n".Replace(";", "");

                            Range tempRange = replaceNext(matchLine, functionBegin);
                            tempRange.Select();
                            replaceNext(matchLine, functionBegin);

                            // The first replaceNext finds the next "_End" after the rewritten
                            // header, which closes this handler; the second call replaces it with
                            // "end".
                            Range end = replaceNext("_End", "end");
                            if (end != null)
                            {
                                end.Select();
                                replaceNext("_End", "end");
                            }
                        }
                    }
                }
                // Starting 10 characters in steps past the marker, which the inserted "function "
                // shifted by 9.
                scintillaControl.Selection.Start = matchR.Start + 10;
                scintillaControl.Selection.End = matchR.Start + 11;
                matchR = findNextR(false, "_OnEventTimer");
            }
        }

        /// <summary>
        /// 将_StartTimer转换成StartTimer函数
        /// </summary>
        private void TranslateStartTimer()
        {
            // Rewrites named _StartTimer calls into positional ones and picks the target name by
            // the number of comma parts. Two parts call _StartTimer2, three call _StartTimer3, and
            // one, four or five keep _StartTimer; parts after the fifth are dropped.
            scintillaControl.Caret.Goto(0);
            Range matchR = findNextR(false, "_StartTimer");
            while (matchR != null)
            {
                //对内容进行替换
                if (matchR.StartingLine.Number == matchR.EndingLine.Number)
                {
                    string matchLine = matchR.StartingLine.Text;

                    string[] line = matchLine.Split(new string[] { "," },
                        StringSplitOptions.RemoveEmptyEntries);
                    if (line != null && line.Length > 0)
                    {
                        string functionBegin = string.Empty;
                        string eventName = line[0];
                        string switchParameter = string.Empty;
                        string Parameter1 = string.Empty;
                        string Parameter2 = string.Empty;
                        string dynamicTimer = string.Empty;
                        string tmp = "_StartTimer";

                        // Each optional part is taken only when it exists. The rest of the line,
                        // including ")", stays attached to the last part.
                        if (line.Length > 1)
                            switchParameter = line[1];
                        if (line.Length > 2)
                            Parameter1 = line[2];
                        if (line.Length > 3)
                            Parameter2 = line[3];
                        if (line.Length > 4)
                            dynamicTimer = line[4];
                        // Example: _StartTimer(eventName="T1", interval=1000) has two parts, so it
                        // becomes _StartTimer2("T1", 1000).
                        if (2 == line.Length)
                           tmp = "_StartTimer2";
                         if(3== line.Length)
                            tmp = "_StartTimer3";

                        //第一个参数判断
                        if ((line[0].IndexOf("=") != -1 && line[0].IndexOf("=") < line[0].IndexOf("\"")
                            && line[0].IndexOf("\"") < line[0].LastIndexOf("\"")) ||
                            (line[0].IndexOf("=") != -1 && line[0].IndexOf("\"") == -1))
                        {
                            int index1 = line[0].IndexOf("=");
                            eventName = line[0].Substring(index1 + 1);
                            int index3 = line[0].IndexOf("_StartTimer");

                            string tempStr = line[0].Substring(0, index3);
                            functionBegin = tempStr + tmp + "(" + eventName;
                        }
                        else
                        {
                            // When the first argument is positional, the first part is kept
                            // unchanged. The numbered name is then not applied, and only the
                            // remaining arguments are normalised.
                            functionBegin = eventName;
                        }

                        string dynamicTimeNeed = string.Empty;
                        int fistIndex = eventName.IndexOf("\"");
                        int lastIndex = eventName.LastIndexOf("\"");
                        if (lastIndex > fistIndex)
                            dynamicTimeNeed = eventName.Substring(fistIndex + 1, lastIndex - fistIndex - 1);

                        if (switchParameter.Length > 0)
                        {
                            //如果有 =, 而且=在双引号左边，并且第一个双引号和最后一个双引号不同  ||   没有双引号
                            if ((line[1].IndexOf("=") != -1 && line[1].IndexOf("=") < line[1].IndexOf("\"")
                                && line[1].IndexOf("\"") < line[1].LastIndexOf("\"")) ||
                                (line[1].IndexOf("=") != -1 && line[1].IndexOf("\"") == -1))
                            {

                                int index1 = line[1].IndexOf("=");
                                switchParameter = line[1].Substring(index1 + 1);
                            }
                        }
                        if (Parameter1.Length > 0)
                        {
                            if ((line[2].IndexOf("=") != -1 && line[2].IndexOf("=") < line[2].IndexOf("\"")
                                && line[2].IndexOf("\"") < line[2].LastIndexOf("\"")) ||
                                (line[2].IndexOf("=") != -1 && line[2].IndexOf("\"") == -1))
                            {

                                int index1 = line[2].IndexOf("=");
                                Parameter1 = line[2].Substring(index1 + 1);
                            }
                        }
                        if (Parameter2.Length > 0)
                        {
                            if ((line[3].IndexOf("=") != -1 && line[3].IndexOf("=") < line[3].IndexOf("\"")
                               && line[3].IndexOf("\"") < line[3].LastIndexOf("\"")) ||
                               (line[3].IndexOf("=") != -1 && line[3].IndexOf("\"") == -1))
                            {

                                int index1 = line[3].IndexOf("=");
                                Parameter2 = line[3].Substring(index1 + 1);
                            }
                        }
                        if (dynamicTimer.Length > 0)
                        {
                            if ((line[4].IndexOf("=") != -1 && line[4].IndexOf("=") < line[4].IndexOf("\"")
                               && line[4].IndexOf("\"") < line[4].LastIndexOf("\"")) ||
                               (line[4].IndexOf("=") != -1 && line[4].IndexOf("\"") == -1))
                            {

                                int index1 = line[4].IndexOf("=");
                                dynamicTimer = line[4].Substring(index1 + 1);
                            }
                        }


                        // Arguments are appended as a chain: each later one is added only when all
                        // the earlier ones are non-empty.
                        if (switchParameter.Length > 0)
                        {
                            functionBegin += ", " + switchParameter;
                            if (Parameter1.Length > 0)
                            {
                                functionBegin += ", " + Parameter1;
                                if (Parameter2.Length > 0)
                                {
                                    functionBegin += ", " + Parameter2;
                                    if (dynamicTimer.Length > 0)
                                    {
                                        functionBegin += ", " + dynamicTimer;
                                    }
                                }
                            }
                        }

                        Range tempRange = replaceNext(matchLine, functionBegin);
                        tempRange.Select();
                        replaceNext(matchLine, functionBegin);
                    }
                }
                scintillaControl.Selection.Start = matchR.Start;
                scintillaControl.Selection.End = matchR.Start + 1;
                matchR = findNextR(false, "_StartTimer");
            }
        }

        /// <summary>
        /// 转换define到组件的lua中
        /// </summary>
        private void moveDefineStrategyParameters()
        {
            // Handles only the first _DefineStrategyParameters block. Its body, from the end of
            // the header line to the start of the "_End" line, is copied into StrategyParamSB.
            // Everything from the start of the header line through the end of the "_End" line is
            // then deleted.
            scintillaControl.Caret.Goto(0);
            Range matchR = findNextR(false, "_DefineStrategyParameters");
            if (matchR != null && matchR.StartingLine.Number == matchR.EndingLine.Number)
            {
                string matchLine = matchR.StartingLine.Text;
                // The "_End" search runs between explicit positions, from the header to the end of
                // the text, so it does not depend on the selection.
                Range endR = scintillaControl.FindReplace.Find(matchR.End, scintillaControl.NativeInterface.GetTextLength(),
                    "_End", SearchFlags.Empty);
                scintillaControl.Selection.Start = matchR.EndingLine.EndPosition;
                scintillaControl.Selection.End = endR.StartingLine.StartPosition;
                string text = scintillaControl.Selection.Text;
                StrategyParamSB.Append(text);
                scintillaControl.Selection.Start = matchR.StartingLine.StartPosition;
                scintillaControl.Selection.End = endR.EndingLine.EndPosition;
                scintillaControl.NativeInterface.Clear();
            }
        }

        /// <summary>
        /// Runs when LuaAnalysis reports a finished parse, possibly on another thread. Event
        /// arguments of any other type leave isLuaAnalysisError unchanged but still release the
        /// waiting translation.
        /// </summary>
        private void ParseCompleted(object sender, EventArgs e)
        {
            if (e != null && e is LMDataObjects.LuaAnalysis.LuaAnalysisEventArgs)
            {
                LMDataObjects.LuaAnalysis.LuaAnalysisEventArgs lae = e as LMDataObjects.LuaAnalysis.LuaAnalysisEventArgs;
                // The BeginInvoke that follows queues the icon update on the control's thread
                // without waiting for it. Set is therefore still reached even when that thread is
                // the one blocked in WaitOne.
                this.isLuaAnalysisError = lae.IsError;

                //解析完，关闭状态图标,以防止最后解析完成后正好运行出错导致图标不能关闭
                MainForm.Instance.m_luaEditorControl.BeginInvoke(new SetLoadingIconDelegate(MainForm.Instance.m_luaEditorControl.SetLoadingIconStatus), new object[] { false });
            }
            // Set sits outside the type check, so the wait in TranslateLua always ends once this
            // handler runs.
            parseLock.Set();
        }

        /// <summary>
        /// 移动全局变量，把它转换出来,这个方法只取第一行,在第一行中再进行转换.用于一些r = 5的情形
        /// </summary>
        private void moveGlobalVariablesStart()
        {
            // Clears any lines left by an earlier run before collecting.
            globalSB.Remove(0, globalSB.Length);
            if (LMDataObjects.LuaAnalysis.GetInstance().CopyDefineGlobalDatas != null)
            {
                // For each global from the parse, the first line matching the id followed by '='
                // (spaces allowed) is cut out whole, up to the start of the next line, and
                // appended to globalSB. Lines mentioning DTSDynamicData stay in place for
                // TranslateCreateDynamicData, which rewrites declarations of that type.
                foreach (GlobalDataDef def in LMDataObjects.LuaAnalysis.GetInstance().CopyDefineGlobalDatas)
                {
                    string globalDataID = def._globalDataID;
                    // The id is inserted into the regex unescaped, and spaces are allowed before
                    // '='. For id "r", both "r = 5" and "r=5" match.
                    string text = globalDataID + @"\s*=";
                    Regex matchWord = new Regex(text);
                    Range tempr = scintillaControl.FindReplace.Find(matchWord, false);
                    if (tempr != null  && !tempr.StartingLine.Text.Contains("DTSDynamicData"))
                    {
                        scintillaControl.Selection.Start = tempr.StartingLine.StartPosition;
                        scintillaControl.Selection.End = tempr.EndingLine.Next.StartPosition;
                        globalSB.Append(scintillaControl.Selection.Text);
                        scintillaControl.NativeInterface.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// 找到所有匹配到定义的全局量,这个方法会搜素所有行,然后对这匹配到的行进行转换,可适用这样的全局量定义
        /// r = 
        /// 7,
        /// 5,
        /// "",
        /// "a",
        /// (0)
        /// </summary>
        /// <param name="text"></param>
        /// <returns>返回SB中是否为空,isEmpty == true则不需要做任何转换,false 则需要做转换.true,则匹配到不需要转换的</returns>
        private bool MatchGlobalVariables(string text)
        {
            // First looks for a plain assignment to text. When one is found, the whole line is
            // copied into globalSB but, unlike in moveGlobalVariablesStart, it is not removed from
            // the editor. A line containing DTSDynamicData returns false and copies nothing.
            string tempText = text + @"\s*=";
            Regex matchWord = new Regex(tempText);
            Range tempr = scintillaControl.FindReplace.Find(matchWord, false);
            if (tempr == null)
            {
                // Without a plain assignment, indexed assignments are collected. For text "r",
                // "r[1]=5" followed by a line break matches. The '=' must be followed directly by
                // word characters, so "r[1] = 5" does not match.
                tempText = text + @"\[\w*\]\s*=\w*[\r\n]";
                matchWord = new Regex(tempText);
                if (matchWord.IsMatch(scintillaControl.Text))
                {
                    Match m = matchWord.Match(scintillaControl.Text);
                    while (m.Success)
                    {
                        this.globalSB.Append(m.Value);
                        m = m.NextMatch();
                    }

                    // The loop above exits only when m.Success is false, so this end-of-text
                    // pattern is always tried once the line-break pattern has matched somewhere.
                    if (!m.Success)
                    {
                        tempText = text + @"\[\w*\]\s*=\w*$";
                        matchWord = new Regex(tempText);
                        m = matchWord.Match(scintillaControl.Text);
                        while (m.Success)
                        {
                            this.globalSB.Append(m.Value);
                            m = m.NextMatch();
                        }
                    }
                }
            }
            else
            {
                if (tempr.StartingLine.Text.Contains("DTSDynamicData"))
                {
                    return false;
                }
                scintillaControl.Selection.Start = tempr.StartingLine.StartPosition;
                scintillaControl.Selection.End = tempr.EndingLine.Next.StartPosition;
                this.globalSB.Append(scintillaControl.Selection.Text);                
            }
            // Returns true whether or not anything was found; false comes only from the
            // DTSDynamicData case.
            return true;
        }

        /// <summary>
        /// Prepends the saved global lines to the whole translated text, so they appear above the
        /// handlers that the data passes moved to the top.
        /// </summary>
        private void moveGlobalVariablesEnd()
        {
            ((Control)scintillaControl).Text = globalSB.Append(((Control)scintillaControl).Text).ToString();
        }
        /// <summary>
        /// 添加注册方法
        /// </summary>
        private void AddRegistFunction()
        {
            // Writes a stub definition of _GetCommonData with parameters dataName, sqlCondition
            // and eventName into a local StringBuilder.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("--DTSLua的注册方法");
            sb.AppendLine("function _GetCommonData(dataName, sqlCondition, eventName)");
            sb.AppendLine("end");
            sb.AppendLine();
        }

        /// <summary>
        /// 移除所有未用的格式
        /// </summary>
        public void RemoveUnlessPart()
        {
            // Plain substring replacement removes these suffixes wherever they occur, so
            // "price_Double" becomes "price".
            scintillaControl.FindReplace.ReplaceAll("_String", "");
            scintillaControl.FindReplace.ReplaceAll("_Number", "");
            scintillaControl.FindReplace.ReplaceAll("_Double", "");
            scintillaControl.FindReplace.ReplaceAll("_Int", "");
        }

        /// <summary>
        /// 转换require方法
        /// </summary>
        public void TranslateRequireFunction()
        {
            // Replaces each require("name") line with the contents of name.lua, located by
            // FindFunction. When no file is found, the line is replaced with an empty string.
            scintillaControl.Caret.Goto(0);
            Range matchR = findNextR(false, "require(\"");
            while (matchR != null)
            {
                if (matchR.StartingLine.Text.Length > 0)
                {
                    int index = matchR.StartingLine.Text.IndexOf("require");
                    string s = matchR.StartingLine.Text.Substring(0, index);
                    // Any "--" before "require" on the same line marks the call as commented out.
                    // The match is selected so the next search starts from it.
                    if (s.Contains("--"))
                    {
                        matchR.Select();
                        matchR = findNextR(false, "require(\"");
                        continue;
                    }
                }
                if (matchR.StartingLine.Number == matchR.EndingLine.Number)
                {
                    string matchLine = matchR.StartingLine.Text;

                    string matchFunctionName = string.Empty;
                    // The name is the text between require(" and the next "), so require("util")
                    // gives "util".
                    int index1 = matchLine.IndexOf("require(\"");
                    if (index1 >= 0)
                        matchFunctionName = matchLine.Substring(index1 + ("require(\"".Length));
                    int index2 = matchFunctionName.IndexOf("\")");
                    if (index2 >= 0)
                        matchFunctionName = matchFunctionName.Substring(0, index2);

                    string functionBody = FindFunction(matchFunctionName);

                    Range tempRange = replaceNext(matchLine, functionBody);
                    tempRange.Select();
                    replaceNext(matchLine, functionBody);
                }
                scintillaControl.Selection.Start = matchR.Start;
                scintillaControl.Selection.End = matchR.Start + 1;
                matchR = findNextR(false, "require(\"");
            }
        }

        /// <summary>
        /// Looks for functionName.lua in the CommonFunctions folder under the startup path and in
        /// the folder of the current project file. When both exist, the CommonFunctions copy wins,
        /// because it is checked second and overwrites wholeFileName. Returns an empty string when
        /// neither exists; otherwise the whole file is read as UTF-8.
        /// </summary>
        private string FindFunction(string functionName)
        {
            //查询Studio下的文件
            string fileName = Application.StartupPath + @"\CommonFunctions\" + functionName + ".lua";
            //查询脚本下的文件
            string curProjectFile = Path.GetDirectoryName(MainForm.Instance.DTSProjectFileName) + @"\" + functionName + ".lua";
            string wholeFileName = string.Empty;
            if (File.Exists(curProjectFile))
            {
                wholeFileName = curProjectFile;
            }
            if (File.Exists(fileName))
            {
                wholeFileName = fileName;
            }
            if (String.IsNullOrEmpty(wholeFileName))
            {
                return string.Empty;
            }
            using (FileStream fsRead = new FileStream(wholeFileName, FileMode.Open, FileAccess.Read))
            {
                using (StreamReader sr = new StreamReader(fsRead, Encoding.UTF8))
                {
                    return sr.ReadToEnd();
                }
            }
        }

        /// <summary>
        /// Line-based version: it rewrites "_GetCommonData(a=..., b=..., c=...)" to positional
        /// arguments and moves the matching handler to the top. A call that is not a three-part
        /// line is left as it is and the search goes on after it.
        /// </summary>
        private void TranslateGetCommonData()
        {
            scintillaControl.Caret.Goto(0);
            Range matchR = findNextR(false, "_GetCommonData(");
            while (matchR != null)
            {
                Range current = matchR;
                if (matchR.StartingLine.Number == matchR.EndingLine.Number)
                {
                    string matchLine = matchR.StartingLine.Text;

                    string[] line = matchLine.Split(new string[] { "," },
                        StringSplitOptions.RemoveEmptyEntries);
                    if (line != null && line.Length == 3)
                    {
                        // Worked example: _GetCommonData(dataName="D1", sqlCondition="",
                        // eventName="E") becomes _GetCommonData("D1", "", "E"). commonDataName is
                        // "D1", the text between the first and last quote of the first argument.
                        string param1 = line[0];
                        string param2 = line[1];
                        string param3 = line[2];
                        string functionBegin = string.Empty;

                        //第一个参数判断
                        if ((line[0].IndexOf("=") != -1 && line[0].IndexOf("=") < line[0].IndexOf("\"")
                            && line[0].IndexOf("\"") < line[0].LastIndexOf("\"")) ||
                            (line[0].IndexOf("=") != -1 && line[0].IndexOf("\"") == -1))
                        {
                            int index1 = line[0].IndexOf("=");
                            param1 = line[0].Substring(index1 + 1, line[0].Length - (index1 + 1));
                            functionBegin = "_GetCommonData(" + param1;
                        }
                        else
                        {
                            functionBegin = param1;
                        }

                        string commonDataName = string.Empty;
                        int index2 = param1.IndexOf("\"");
                        int index3 = param1.LastIndexOf("\"");
                        if (index3 > index2)
                        {
                            commonDataName = param1.Substring(index2 + 1, index3 - index2 - 1);
                        }

                        //第二个参数判断
                        if ((line[1].IndexOf("=") != -1 && line[1].IndexOf("=") < line[1].IndexOf("\"")
                            && line[1].IndexOf("\"") < line[1].LastIndexOf("\"")) ||
                            (line[1].IndexOf("=") != -1 && line[1].IndexOf("\"") == -1))
                        {
                            int index4 = line[1].IndexOf("=");
                            param2 = line[1].Substring(index4 + 1, line[1].Length - (index4 + 1));
                        }

                        //第三个参数判断
                        if ((line[2].IndexOf("=") != -1 && line[2].IndexOf("=") < line[2].IndexOf("\"")
                            && line[2].IndexOf("\"") < line[2].LastIndexOf("\"")) ||
                            (line[2].IndexOf("=") != -1 && line[2].IndexOf("\"") == -1))
                        {
                            int index5 = line[2].IndexOf("=");
                            param3 = line[2].Substring(index5 + 1, line[2].Length - (index5 + 1));
                        }

                        functionBegin += ", " + param2 + ", " + param3;

                        Range tempRange = replaceNext(matchLine, functionBegin);
                        tempRange.Select();
                        replaceNext(matchLine, functionBegin);

                        // tempRange lies on the call's line as it was before the handler moves.
                        int lineNumber = tempRange.StartingLine.Number;
                        int lineCount = moveCommonData(commonDataName, lineNumber);
                        if (lineCount != -1)
                        {
                            int pos = scintillaControl.Lines[lineNumber + lineCount].StartPosition;
                            matchR = scintillaControl.FindReplace.Find(pos,
                                scintillaControl.NativeInterface.GetTextLength(),
                                "_GetCommonData(", SearchFlags.Empty);
                        }
                        else
                        {
                            // A result of -1 means the handler was above the call, was not found,
                            // or had already been moved. When it was above, the same text is
                            // removed and reinserted before the call, so the call's positions are
                            // unchanged and stepping from matchR is still valid.
                            scintillaControl.Selection.Start = matchR.Start;
                            scintillaControl.Selection.End = matchR.Start + 1;
                            matchR = findNextR(false, "_GetCommonData(");
                        }
                    }
                }
                // A call that was not rewritten is stepped over.
                if (ReferenceEquals(matchR, current))
                {
                    scintillaControl.Selection.Start = matchR.Start;
                    scintillaControl.Selection.End = matchR.Start + 1;
                    matchR = findNextR(false, "_GetCommonData(");
                }
            }
        }

        /// <summary>
        /// Regex form of TranslateGetCommonData, also able to handle calls that span lines. The
        /// lazy pattern takes the text from "_GetCommonData(" up to the first ")", and each
        /// name=value argument inside it is reduced to its value.
        /// </summary>
        private void TranslateGetCommonData2()
        {
            scintillaControl.Caret.Goto(0);
            string keyWord = @"_GetCommonData\((.|\s)*?\)";
            Regex regex = new Regex(keyWord);
            Range match = scintillaControl.FindReplace.Find(regex);
            while (match != null)
            {
                string matchStr = match.Text;

                // Each "word = value" ends at the first ',', '|' or ')' after it, because the
                // class lists '|' literally. EmptyLeftOfEqu turns dataName="D1", into "D1",.
                string leveyEqu = @"\w*\s*=\s*.*?[,|\)]";
                Regex removeRegex = new Regex(leveyEqu);
                string removeResult = removeRegex.Replace(matchStr, new MatchEvaluator(EmptyLeftOfEqu));
                // Example: _GetCommonData(dataName="D1", sqlCondition="", eventName="E") becomes
                // _GetCommonData("D1", "", "E"). The name passed on is the text between "(" and
                // the first ",", here "D1" including its quotes.
                int index1 = removeResult.IndexOf("(");
                int index2 = removeResult.IndexOf(",");
                // The replacement is limited to this match's range.
                scintillaControl.FindReplace.ReplaceAll(match, matchStr, removeResult);
                if (index1 != -1 && index2 != -1 && index2 > index1)
                {
                    string commonDataName = removeResult.Substring(index1 + 1, index2 - index1 - 1);
                    int lineNumber = match.StartingLine.Number;
                    // When the handler was below the call and is pasted above, the call shifts
                    // down, so stepping from match.Start can meet the same call again. By then its
                    // named prefixes are gone and its name is already in allCommonDataNameList, so
                    // moveCommonData moves nothing more.
                    moveCommonData(commonDataName, lineNumber);
                }
                scintillaControl.Selection.Start = match.Start;
                scintillaControl.Selection.End = match.Start + 1;
                match = scintillaControl.FindReplace.FindNext(regex);
            }
        }

        private static string EmptyLeftOfEqu(Match m)
        {
            string strValue = m.Value;
            string returnStr = string.Empty;
            // Keeps the text between '=' and the final delimiter, then appends the delimiter
            // again. For dataName="D1", (14 characters, '=' at 8), the substring from 9 with
            // length 14 − 8 − 2 = 4 is "D1", and "," is appended. Spaces after '=' are kept.
            returnStr = strValue.Substring(strValue.IndexOf("=") + 1, strValue.Length - strValue.IndexOf("=") - 2) + strValue.Substring(strValue.Length - 1, 1);
            return returnStr;
        }

        private static string EmptyLeftOfSpace(Match m)
        {
            string strValue = m.Value;
            string returnStr = string.Empty;
            // Drops the leading ',' and splits on spaces. With at least two words, the first one
            // (the type word) is removed from the original match, so ", T cd)" becomes ",  cd)".
            returnStr = strValue.Substring(1);
            string leftSpace = string.Empty;
            string rightSpace = string.Empty;
            string[] sub1 = returnStr.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
            if (sub1 != null && sub1.Length >= 2)
            {
                leftSpace = sub1[0].Trim();
                string[] sub2 = sub1[1].Split(new string[] { ")" }, StringSplitOptions.RemoveEmptyEntries);
                rightSpace = sub1[1];
                if (sub2 != null && sub2.Length > 0)
                {
                    rightSpace = sub2[0];
                }
            }
            return strValue.Replace(leftSpace, "");
        }

        /// <summary>
        /// Moves the _OnCommonData handler for commonDataName to the top of the text the first time
        /// that name is seen, and returns a line count for the caller's resumed search. Returns -1
        /// when nothing was moved, when the name was seen before, or when the handler lay above
        /// lineNumber.
        /// </summary>
        private int moveCommonData(string commonDataName, int lineNumber)
        {
            int lineCount = -1;
            if (!allCommonDataNameList.Contains(commonDataName))
            {
                allCommonDataNameList.Add(commonDataName);

                scintillaControl.Caret.Goto(0);
                scintillaControl.Selection.Start = 1;
                // The name is appended to the pattern as given, so a quoted name matches only a
                // handler whose first argument has the same quotes. An optional "dataName ="
                // prefix, with or without a leading underscore, is accepted.
                string lookFunName = @"_OnCommonData\s*\((\s*|\s*_{0,1}dataName\s*=\s*)" + commonDataName;
                Regex regi = new Regex(lookFunName);
                Range r = scintillaControl.FindReplace.Find(regi);
                // A name with no handler moves nothing, so the caller searches on normally.
                if (r == null)
                    return lineCount;
                int tempEndingLine = r.EndingLine.Number;
                r.Select();
                Range endR = scintillaControl.FindReplace.Find(r.End, scintillaControl.NativeInterface.GetTextLength(),
                    "_End", SearchFlags.Empty);
                scintillaControl.Selection.Start = r.StartingLine.StartPosition;
                // The cut runs from the handler's first line to the start of the line after
                // "_End", so the whole "_End" line moves with it. lineCount is one more than the
                // number of lines cut.
                scintillaControl.Selection.End = endR.EndingLine.Next.StartPosition;
                lineCount = endR.EndingLine.Next.Number - r.StartingLine.Number + 1;
                // Cut and Paste go through the system clipboard, replacing whatever it held.
                scintillaControl.NativeInterface.Cut();
                scintillaControl.NativeInterface.GotoPos(0);
                scintillaControl.NativeInterface.Paste();
                // A handler whose header ended above the call line leaves the call where it was.
                // Returning -1 tells the caller not to skip ahead.
                if (tempEndingLine < lineNumber)
                    lineCount = -1;
            }
            return lineCount;
        }

        private void TranslateOnCommonData()
        {
            // Line-based rewrite of declarations such as _OnCommonData("D1", T cd). When the
            // second part splits into the two words "T" and "cd)", the line becomes function
            // _OnCommonDataD1(cd) cd = LuaMakerOnCommonData("D1") followed by a line break. Only
            // lines with exactly two comma parts are considered.
            scintillaControl.Caret.Goto(0);
            Range matchR = findNextR(false, "_OnCommonData(");
            while (matchR != null)
            {
                if (matchR.StartingLine.Number == matchR.EndingLine.Number)
                {
                    string matchLine = matchR.StartingLine.Text;

                    String[] line = matchLine.Split(new string[] { "," },
                        StringSplitOptions.RemoveEmptyEntries);
                    if (line != null && line.Length == 2)
                    {
                        string functionBody = matchLine;

                        int index1 = line[0].IndexOf("\"");
                        int index2 = line[0].LastIndexOf("\"");
                        string commonDataName = string.Empty;
                        string returnDataName = string.Empty;
                        // The data name is the text between the first and last quote of the first
                        // part; without two quotes it stays empty.
                        if (index2 > index1)
                        {
                            commonDataName = line[0].Substring(index1 + 1, index2 - index1 - 1);
                        }

                        string[] line2 = line[1].Split(new string[] { " " },
                                    StringSplitOptions.RemoveEmptyEntries);
                        if (line2 != null && line2.Length == 2)
                        {
                            returnDataName = line2[0].Trim();
                            returnDataName = returnDataName.Substring(3, returnDataName.Length - 3);
                            string[] line3 = line2[1].Split(new string[] { ")" },
                                StringSplitOptions.RemoveEmptyEntries);
                            string returnEnd = line2[1];
                            if (line3 != null && line3.Length > 0)
                            {
                                returnEnd = line3[0];
                            }
                            functionBody = "function _OnCommonData" + commonDataName + "(" + line2[1].Replace(";", "")
                                + " " + returnEnd + " = LuaMakerOnCommonData(\"" + commonDataName + "\")" + "\r\n".Replace(";", "");

                            Range tempRange = replaceNext(matchLine, functionBody);
                            tempRange.Select();
                            replaceNext(matchLine, functionBody);

                            // TranslateLuaTable strips ")" and spaces from the name it receives,
                            // so "cd)" works as "cd".
                            TranslateLuaTable(line2[1]);
                        }
                    }
                }
                scintillaControl.Selection.Start = matchR.Start;
                scintillaControl.Selection.End = matchR.Start + 1;
                matchR = findNextR(false, "_OnCommonData(");
            }
        }

        private void TranslateOnCommonData2()
        {
            // The regex form that TranslateLua uses. A match runs from "_OnCommonData(" to the
            // first ")" and may span lines.
            scintillaControl.Caret.Goto(0);
            string keyWord = @"_OnCommonData\((.|\s)*?\)";
            Regex regex = new Regex(keyWord);
            Range match = scintillaControl.FindReplace.Find(regex);
            while (match != null)
            {
                string matchStr = match.Text;

                string leveyEqu = @"\w*\s*=\s*.*?[,|\)]";
                Regex removeRegex = new Regex(leveyEqu);
                string removeResult = removeRegex.Replace(matchStr, new MatchEvaluator(EmptyLeftOfEqu));

                string matchSpace = @",\s*\w*\s*.*?[,|\)]";
                // This second pattern removes the type word in front of the out parameter, through
                // EmptyLeftOfSpace.
                Regex space = new Regex(matchSpace);
                removeResult = space.Replace(removeResult, new MatchEvaluator(EmptyLeftOfSpace));
                int index1 = removeResult.IndexOf("(");
                int index2 = removeResult.IndexOf(",");
                int index3 = removeResult.IndexOf(")");

                // Worked example: _OnCommonData("D1", T cd) loses its type word and becomes
                // _OnCommonData("D1",  cd). The name D1 is taken, then "function " and the name
                // are inserted, giving function _OnCommonDataD1("D1",  cd). "cd" is read between
                // ',' and ')', and cd = LuaMakerOnCommonData("D1") is added on a new line.
                // Removing everything from after "(" through the ',' leaves function
                // _OnCommonDataD1(  cd).
                if (index1 != -1 && index2 != -1 && index2 > index1)
                {
                    string commonDataName = removeResult.Substring(index1 + 1, index2 - index1 - 1);
                    commonDataName = commonDataName.Trim();
                    commonDataName = commonDataName.TrimStart(new char[] { '\"' });
                    commonDataName = commonDataName.TrimEnd(new char[] { '\"' });
                    removeResult = removeResult.Insert(0, "function ");
                    removeResult = removeResult.Insert(removeResult.IndexOf("_OnCommonData") + ("_OnCommonData".Length), commonDataName);

                    index1 = removeResult.IndexOf("(");
                    index2 = removeResult.IndexOf(",");
                    index3 = removeResult.IndexOf(")");
                    if (index3 != -1 && index2 != -1 && index3 > index2)
                    {
                        string returnDataName = removeResult.Substring(index2 + 1, index3 - index2 - 1);
                        returnDataName = returnDataName.Trim();
                        removeResult += "\r\n " + returnDataName + " = LuaMakerOnCommonData(\"" + commonDataName + "\")\r\n";
                        // TranslateLuaTable runs before this match is written back. It searches
                        // forward from the current selection for the handler's getters and its
                        // "_End".
                        TranslateLuaTable(returnDataName);
                    }
                    // index1 and index2 were taken before the assignment was appended at the end,
                    // so they still point at "(" and the first ",". The removal drops the
                    // data-name argument.
                    removeResult = removeResult.Remove(index1 + 1, index2 - index1);
                }

                // The replacement is limited to the match's range, which can span lines.
                scintillaControl.FindReplace.ReplaceAll(match, matchStr, removeResult);

                scintillaControl.Selection.Start = match.Start;
                scintillaControl.Selection.End = match.Start + 1;
                match = scintillaControl.FindReplace.FindNext(regex);
            }
        }


        /// <summary>
        /// 转换DTSOrderDetailRecordAccess
        /// </summary>
        private void TranslateDTSOrderDetailRecordAccess()
        {
            // For each "DTSOrderDetailRecordAccess name = ..." line, rewrites "name.getX()" into
            // "name.X" on the lines before the next "_End". The declaration line itself is left
            // for TranslateOrderDetailRecord.
            scintillaControl.Caret.Goto(0);
            //匹配所有核心关键词
            Range matchR = findNextR(false, "DTSOrderDetailRecordAccess");
            while (matchR != null)
            {
                // The selection is set first, so the searches for "_End" and the getters start
                // from this declaration.
                scintillaControl.Selection.Start = matchR.Start;
                scintillaControl.Selection.End = matchR.Start + 1;
                if (matchR.StartingLine.Number == matchR.EndingLine.Number)
                {
                    string matchLine = matchR.StartingLine.Text;

                    int index = matchLine.IndexOf("DTSOrderDetailRecordAccess ");
                    int index1 = matchLine.IndexOf("=");
                    // 27 is the length of "DTSOrderDetailRecordAccess " including its trailing
                    // space. The name is the trimmed text between it and the first '=':
                    // "DTSOrderDetailRecordAccess rec = e.OrderDetailRecord" gives "rec".
                    string objName = matchLine.Substring(index + 27, index1 - index - 27);
                    objName = objName.Trim();

                    //endR 一般情况是_end;
                    Range endR = findNextR(false, "_End");
                    int endLineNumber = endR.EndingLine.Number;

                    //指定匹配规则用matchName匹配
                    Range tempR = findNextR(false, objName + ".get");
                    //如果匹配到的与_end不在同一行,说明已经是下一个部件,为防止影响以后的匹配,故要判断是否在同一行
                    while (tempR != null && tempR.EndingLine.Number < endLineNumber)
                    {
                        if (tempR.StartingLine.Number == tempR.EndingLine.Number)
                        {
                            string matchLine2 = tempR.StartingLine.Text;
                            //匹配正则式，需要用小括号将匹配的内容放在其中 
                            string regrexStr = objName + @".get\w+([-+.]\w+)*\s*[(][)]";

                            Regex tempRegex = new Regex(regrexStr, RegexOptions.IgnoreCase | RegexOptions.Compiled);
                            string replaceStr = tempRegex.Replace(matchLine2,
                                    new MatchEvaluator(ReplaceCC));

                            Range tempRange = replaceNext(matchLine2, replaceStr);
                            tempRange.Select();
                            replaceNext(matchLine2, replaceStr);
                        }
                        scintillaControl.Selection.Start = tempR.Start;
                        scintillaControl.Selection.End = tempR.Start + 1;
                        tempR = findNextR(false, objName + ".get");
                    }
                }
                // The outer search continues from wherever the inner loop left the selection.
                matchR = findNextR(false, "DTSOrderDetailRecordAccess");
            }
        }


        /// <summary>
        /// Rewrites one table's getters inside the current handler, then closes the handler. Up to
        /// the line of the next "_End" after the selection, "name.getPrice()" becomes "name.Price",
        /// and that "_End" then becomes "end". Callers put the selection on the handler header
        /// before calling.
        /// </summary>
        private void TranslateLuaTable(string luaTableName)
        {
            // The name is cleaned of ")", spaces and line breaks, so a raw parameter such as "cd)"
            // can be passed.
            luaTableName = luaTableName.Replace(")", "").Replace(" ", "").Replace("\r", "").Replace("\n", "");
            Range endR = findNextR(false, "_End");
            int endLineNumber = endR.EndingLine.Number;
            Range matchR = findNextR(false, luaTableName + ".get");
            while (matchR != null && matchR.EndingLine.Number < endLineNumber)
            {
                if (matchR.StartingLine.Number == matchR.EndingLine.Number)
                {
                    string matchLine = matchR.StartingLine.Text;
                    //匹配正则式，需要用小括号将匹配的内容放在其中 
                    string regrexStr = luaTableName + @".get\w+([-+.]\w+)*\s*[(][)]";

                    Regex tempRegex = new Regex(regrexStr, RegexOptions.IgnoreCase | RegexOptions.Compiled);
                    string replaceStr = tempRegex.Replace(matchLine,
                            new MatchEvaluator(ReplaceCC));

                    Range tempRange = replaceNext(matchLine, replaceStr);
                    tempRange.Select();
                    replaceNext(matchLine, replaceStr);
                }
                scintillaControl.Selection.Start = matchR.Start;
                scintillaControl.Selection.End = matchR.Start + 1;
                matchR = findNextR(false, luaTableName + ".get");
            }
            // Because the closer is converted here, the next handler pass finds its own "_End"
            // rather than this one.
            Range end = replaceNext("_End", "end");
            if (end != null)
            {
                end.Select();
                replaceNext("_End", "end");
            }
        }

        private static string ReplaceCC(Match m)
        {
            // Every ".get" and every "()" in the match is replaced, so "t.getPrice()" gives
            // "t.Price".
            string s1 = m.ToString();
            s1 = s1.Replace(".get", ".").Replace("()", "");
            return s1;

        }

        private void TranslateUpdateCommonData()
        {
            // Rewrites each _UpdateCommonData(name, key=value, field) line into
            // _UpdateCommonData("name", value, "field"). The first and third arguments are wrapped
            // in quotes, and the second keeps only what follows its '='.
            scintillaControl.Caret.Goto(0);
            Range matchR = findNextR(false, "_UpdateCommonData(");
            while (matchR != null)
            {
                if (matchR.StartingLine.Number == matchR.EndingLine.Number)
                {
                    string matchLine = matchR.StartingLine.Text;
                    // Positions come from the first "(" and the first two commas on the line, so
                    // the line must contain all three.
                    int index = matchLine.IndexOf("(");
                    int index2 = matchLine.IndexOf(",");
                    int index3 = matchLine.IndexOf(",", index2 + 1);

                    // Example: _UpdateCommonData(D1,key=k,B) gives s1 "_UpdateCommonData(", s2
                    // "D1", s3 "k", s4 "B)", s5 "B" and s6 ")", hence _UpdateCommonData("D1", k,
                    // "B").
                    string s1 = matchLine.Substring(0, index + 1);
                    string s2 = matchLine.Substring(index + 1, index2 - index - 1);
                    string s3 = matchLine.Substring(index2 + 1, index3 - index2 - 1);
                    int index5 = s3.IndexOf("=");
                    s3 = s3.Substring(index5 + 1);
                    string s4 = matchLine.Substring(index3 + 1);

                    int lastIndex = s4.LastIndexOf(")");
                    // Drops the last ')' and the spaces before it. For example, a "B )" tail and a
                    // "B)" tail both give "B".
                    string s5 = s4.Substring(0, lastIndex).TrimEnd();
                    string s6 = s4.Substring(lastIndex);

                    StringBuilder newMatchLine = new StringBuilder();
                    newMatchLine.Append(s1);
                    newMatchLine.Append("\"" + s2 + "\", ");
                    newMatchLine.Append(s3 + ", ");
                    newMatchLine.Append("\"" + s5 + "\"");
                    newMatchLine.Append(s6);

                    Range tempRange = replaceNext(matchLine, newMatchLine.ToString());
                    tempRange.Select();
                    replaceNext(matchLine, newMatchLine.ToString());
                }
                scintillaControl.Selection.Start = matchR.Start;
                scintillaControl.Selection.End = matchR.Start + 1;
                matchR = findNextR(false, "_UpdateCommonData(");
            }
        }

        private void TranslateCreateDynamicData()
        {
            // Works in two passes. The first rewrites "DTSDynamicData dd =
            // _CreateDynamicData(...)" lines that have three or five comma parts into positional
            // arguments. The second appends the argument count to every _CreateDynamicData call,
            // as TranslateSysFormat does for sys_format.
            scintillaControl.Caret.Goto(0);
            Range matchR = findNextR(false, "_CreateDynamicData");
            while (matchR != null)
            {
                if (matchR.StartingLine.Number == matchR.EndingLine.Number)
                {
                    string matchLine = matchR.StartingLine.Text;
                    #region add by 2020
                    // The line is split at its first '='. The left side is the declared variable,
                    // with "DTSDynamicData " removed; the right side is the call.
                    int index = matchLine.IndexOf("=");
                    if (index != -1)
                    {
                        string var = matchLine.Substring(0, index);
                        string function = matchLine.Substring(index + 1);
                        var = var.Replace("DTSDynamicData ","");
                        string[] line = function.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        if (line != null)
                        {
                            if (line.Length == 3 || line.Length == 5)
                            {
                                // Example: DTSDynamicData dd = _CreateDynamicData(dataName="N",
                                // obj=o, T x) gives param1 "N" with quotes and param2 o. For
                                // param3, the space index in the trimmed " T x)" is 1, and
                                // Substring(2) of the untrimmed part gives " x)". The line becomes
                                // dd  = _CreateDynamicData("N", o,  x).
                                string param1 = line[0];
                                string param2 = line[1];
                                string param3 = line[2];
                                string functionBegin = string.Empty;

                                //第一个参数判断
                                if ((line[0].IndexOf("=") != -1 && line[0].IndexOf("=") < line[0].IndexOf("\"")
                                    && line[0].IndexOf("\"") < line[0].LastIndexOf("\"")) ||
                                    (line[0].IndexOf("=") != -1 && line[0].IndexOf("\"") == -1))
                                {
                                    int index1 = line[0].IndexOf("=");
                                    param1 = line[0].Substring(index1 + 1, line[0].Length - (index1 + 1));
                                    functionBegin = "_CreateDynamicData(" + param1;
                                }
                                else
                                {
                                    functionBegin = param1;
                                }


                                //第二个参数判断
                                if ((line[1].IndexOf("=") != -1 && line[1].IndexOf("=") < line[1].IndexOf("\"")
                                    && line[1].IndexOf("\"") < line[1].LastIndexOf("\"")) ||
                                    (line[1].IndexOf("=") != -1 && line[1].IndexOf("\"") == -1))
                                {
                                    int index2 = line[1].IndexOf("=");
                                    param2 = line[1].Substring(index2 + 1, line[1].Length - (index2 + 1));
                                }

                                //第三个参数判断
                                int index3 = line[2].Trim().IndexOf(" ");
                                if (index3 != -1)
                                {
                                    param3 = line[2].Substring(index3 + 1);
                                }

                                functionBegin +=", " + param2 + ", " + param3;
                                functionBegin = var + " = " + functionBegin;

                                // With five parts, a fourth or fifth argument written as
                                // name=value contributes its value, appended after the third.
                                if (line.Length == 5)
                                {
                                    string param4 = string.Empty;
                                    string param5 = string.Empty;
                                    //第四个参数判断
                                    if ((line[3].IndexOf("=") != -1 && line[3].IndexOf("=") < line[3].IndexOf("\"")
                                        && line[3].IndexOf("\"") < line[3].LastIndexOf("\"")) ||
                                        (line[3].IndexOf("=") != -1 && line[3].IndexOf("\"") == -1))
                                    {
                                        int index1 = line[3].IndexOf("=");
                                        param4 = line[3].Substring(index1 + 1);
                                    }

                                    //第五个参数判断
                                    if ((line[4].IndexOf("=") != -1 && line[4].IndexOf("=") < line[4].IndexOf("\"")
                                        && line[4].IndexOf("\"") < line[4].LastIndexOf("\"")) ||
                                        (line[4].IndexOf("=") != -1 && line[4].IndexOf("\"") == -1))
                                    {
                                        int index1 = line[4].IndexOf("=");
                                        param5 = line[4].Substring(index1 + 1);
                                    }
                                    functionBegin += ", " + param4 + ", " + param5;
                                }

                                Range tempRange = replaceNext(matchLine, functionBegin);
                                tempRange.Select();
                                replaceNext(matchLine, functionBegin);
                            }
                        }
                    }
                    #endregion
                }
                // The next search starts one character further into the old match than it does in
                // the other passes.
                scintillaControl.Selection.Start = matchR.Start + 1;
                scintillaControl.Selection.End = matchR.Start + 2;
                matchR = findNextR(false, "_CreateDynamicData");
            }

            // The second pass runs after the names are stripped, so the count covers positional
            // arguments only: _CreateDynamicData("N", o,  x) has three and becomes
            // _CreateDynamicData3(.
            scintillaControl.Caret.Goto(0);
            string keyWord = @"_CreateDynamicData\s*\(";
            Regex regex = new Regex(keyWord);
            Range match = scintillaControl.FindReplace.Find(regex);
            while (match != null)
            {
                int matchStart = match.Start;

                int commaCount = GetCommaCount(matchStart);

                scintillaControl.FindReplace.ReplaceAll(match, "_CreateDynamicData", "_CreateDynamicData" + commaCount.ToString());

                scintillaControl.Selection.Start = match.Start;
                scintillaControl.Selection.End = match.Start + 1;
                match = scintillaControl.FindReplace.FindNext(regex);
            }
        }

        /// <summary>
        /// Rewrites obj.X._GetDynamicData(name=…, obj=…) as obj:X(name, obj with the named prefixes
        /// removed. It then moves the _OnDynamicData handler for that name to the top. A call that
        /// is not a two-part line is left as it is and the search goes on after it.
        /// </summary>
        private void TranslateGetDynamicData()
        {
            StringBuilder registerBuilder = new StringBuilder();
            scintillaControl.Caret.Goto(0);
            Range matchR = findNextR(false, "_GetDynamicData");
            while (matchR != null)
            {
                Range current = matchR;
                if (matchR.StartingLine.Number == matchR.EndingLine.Number)
                {
                    string matchLine = matchR.StartingLine.Text;

                    int index = matchLine.IndexOf("(");
                    if (index != -1)
                    {
                        // Every '.' in the text before "(" becomes ':', so "t._GetDynamicData"
                        // becomes "t:_GetDynamicData".
                        string functionBody = matchLine.Substring(0, index);
                        functionBody = functionBody.Replace(".", ":");
                        string funtionCall = matchLine.Substring(index + 1);
                        string registerCode = string.Empty;

                        String[] line = funtionCall.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        if (line != null && line.Length == 2)
                        {
                            string dynamicName = line[0];
                            string objectName = line[1];

                            //第一个参数判断
                            if ((line[0].IndexOf("=") != -1 && line[0].IndexOf("=") < line[0].IndexOf("\"")
                                && line[0].IndexOf("\"") < line[0].LastIndexOf("\"")) ||
                                (line[0].IndexOf("=") != -1 && line[0].IndexOf("\"") == -1))
                            {
                                int index1 = line[0].IndexOf("=");
                                dynamicName = line[0].Substring(index1 + 1);
                            }

                            //第二个参数判断
                            if ((line[1].IndexOf("=") != -1 && line[1].IndexOf("=") < line[1].IndexOf("\"")
                                && line[1].IndexOf("\"") < line[1].LastIndexOf("\"")) ||
                                (line[1].IndexOf("=") != -1 && line[1].IndexOf("\"") == -1))
                            {
                                int index1 = line[1].IndexOf("=");
                                objectName = line[1].Substring(index1 + 1);
                            }

                            // Example: t._GetDynamicData(dataName="N", obj=o) becomes
                            // t:_GetDynamicData("N", o). The closing ")" and anything after it
                            // come from the second part.
                            funtionCall = functionBody + "(" + dynamicName + ", " + objectName;

                            Range tempRange = replaceNext(matchLine, funtionCall);
                            tempRange.Select();
                            replaceNext(matchLine, funtionCall);

                            int tempLineNumber = matchR.StartingLine.Number;
                            // The name is passed without quotes, because moveOnDynamicData adds
                            // them to its pattern itself.
                            int lineCount = moveOnDynamicData(dynamicName.Replace("\"","").Trim(), tempLineNumber);
                            if (lineCount != -1)
                            {
                                // Resumes as TranslateGetCommonData does. lineCount is one more
                                // than the number of lines moved, so the search continues on the
                                // line after the call's new position.
                                int pos = scintillaControl.Lines[tempLineNumber + lineCount].StartPosition;
                                matchR = scintillaControl.FindReplace.Find(pos,
                                    scintillaControl.NativeInterface.GetTextLength(),
                                    "_GetDynamicData", SearchFlags.Empty);
                            }
                            else
                            {
                                scintillaControl.Selection.Start = matchR.Start;
                                scintillaControl.Selection.End = matchR.Start + 1;
                                matchR = findNextR(false, "_GetDynamicData");
                            }
                        }
                    }
                }
                // A call that was not rewritten is stepped over.
                if (ReferenceEquals(matchR, current))
                {
                    scintillaControl.Selection.Start = matchR.Start;
                    scintillaControl.Selection.End = matchR.Start + 1;
                    matchR = findNextR(false, "_GetDynamicData");
                }
            }
        }

        /// <summary>
        /// Cuts the first _OnDynamicData("name" … _End block, through the next line, and pastes it
        /// at the start of the text. Each name is moved at most once. The line count is returned only
        /// when the handler was below the call, else -1.
        /// </summary>
        private int moveOnDynamicData(string onDynamicDataName, int lineNumber)
        {
            int lineCount = -1;
            if (!allOnDynamicDataNameList.Contains(onDynamicDataName))
            {
                allOnDynamicDataNameList.Add(onDynamicDataName);

                // The pattern wraps the name in quotes, so only a handler whose first argument is
                // exactly that quoted name matches, with or without a "dataName =" prefix.
                string lookFunName = @"_OnDynamicData\s*\((\s*|\s*_{0,1}dataName\s*=\s*)" + "\"" + onDynamicDataName + "\"";
                Regex regi = new Regex(lookFunName);
                Range r = scintillaControl.FindReplace.Find(regi);
                if (r == null)
                    return lineCount;
                int tempEndingLine = r.EndingLine.Number;
                Range endR = scintillaControl.FindReplace.Find(r.End, scintillaControl.NativeInterface.GetTextLength(),
                    "_End", SearchFlags.Empty);
                scintillaControl.Selection.Start = r.StartingLine.StartPosition;
                scintillaControl.Selection.End = endR.EndingLine.Next.StartPosition;


                // The cut ends at the start of the line after "_End", so this count is one more
                // than the number of lines moved. The move goes through the clipboard.
                lineCount = endR.EndingLine.Next.Number - r.StartingLine.Number + 1;
                scintillaControl.NativeInterface.Cut();
                scintillaControl.NativeInterface.GotoPos(0);
                scintillaControl.NativeInterface.Paste();
                if (tempEndingLine < lineNumber)
                    lineCount = -1;
            }
            return lineCount;
        }

        private void TranslateOnDynamicData()
        {
            // Rewrites _OnDynamicData("N", T dd) lines into function _OnDynamicDataN(dd) dd =
            // LuaMakerOnDynamicData("N") followed by a line break, then converts the handler's
            // dd._GetFld("F") reads through TranslateGetFld. Only lines with exactly two comma
            // parts are rewritten.
            scintillaControl.Caret.Goto(0);
            Range matchR = findNextR(false, "_OnDynamicData");
            while (matchR != null)
            {
                if (matchR.StartingLine.Number == matchR.EndingLine.Number)
                {
                    string matchLine = matchR.StartingLine.Text;

                    String[] line = matchLine.Split(new string[] { "," },
                        StringSplitOptions.RemoveEmptyEntries);
                    if (line != null && line.Length == 2)
                    {
                        string commonDataName = line[0];
                        string functionBody = string.Empty;
                        int index1 = line[0].IndexOf("\"");
                        int index2 = line[0].LastIndexOf("\"");
                        if (index2 > index1)
                        {
                            commonDataName = line[0].Substring(index1 + 1, index2 - index1 - 1);
                        }

                        string returnEnd = string.Empty;
                        String[] line2 = line[1].Split(new string[] { " " },
                                    StringSplitOptions.RemoveEmptyEntries);
                        if (line2 != null && line2.Length == 2)
                        {
                            // The out name is the second word up to its first ")", so "dd)" gives
                            // "dd".
                            String[] line3 = line2[1].Split(new string[] { ")" },
                                StringSplitOptions.RemoveEmptyEntries);
                            returnEnd = line2[1];
                            if (line3 != null && line3.Length > 0)
                            {
                                returnEnd = line3[0];
                            }
                            functionBody = "function _OnDynamicData" + commonDataName + "(" + line2[1].Replace(";", "")
                                + " " + returnEnd + " = LuaMakerOnDynamicData(\"" + commonDataName + "\")" + "\r\n".Replace(";", "");
                        }

                        Range tempRange = replaceNext(matchLine, functionBody);
                        tempRange.Select();
                        replaceNext(matchLine, functionBody);
                        TranslateGetFld(returnEnd);
                    }
                }
                // The original match is selected so the next search starts from it. If the search
                // meets the rewritten header again, that line has only one comma part and is left
                // alone.
                matchR.Select();
                matchR = findNextR(false, "_OnDynamicData");
            }
        }

        private void TranslateSetFld()
        {
            // Changes "._SetFld" to ":_SetFld" on every line that contains "._SetFld(", turning
            // those calls into Lua method calls.
            scintillaControl.Caret.Goto(0);
            Range matchR = findNextR(false, "._SetFld(");
            while (matchR != null)
            {
                if (matchR.StartingLine.Number == matchR.EndingLine.Number)
                {
                    string matchLine = matchR.StartingLine.Text;
                    string tempStr = matchLine.Replace("._SetFld", ":_SetFld");
                    Range tempRange = replaceNext(matchLine, tempStr);
                    tempRange.Select();
                    replaceNext(matchLine, tempStr);
                }
                scintillaControl.Selection.Start = matchR.Start;
                scintillaControl.Selection.End = matchR.Start + 1;
                matchR = findNextR(false, "._SetFld(");
            }
        }

        /// <summary>
        /// 转换_OnEventDefined
        /// </summary>
        private void TranslateOnEventDefined()
        {
            // Rewrites _OnEventDefined declaration lines into function headers named after the
            // event, followed by an assignment from LuaMakerOnEventDlg, then rewrites the
            // handler's _GetFld reads. The marker is matched case-insensitively, with spaces
            // allowed before "(".
            scintillaControl.Caret.Goto(0);
            string keyWord = @"_OnEventDefined\s*\(";
            Regex regex = new Regex(keyWord,RegexOptions.IgnoreCase | RegexOptions.Compiled);
            Range match = scintillaControl.FindReplace.Find(regex,false);

            while (match != null)
            {
                if (match.StartingLine.Number == match.EndingLine.Number)
                {
                    string matchLine = match.StartingLine.Text;
                    int index = matchLine.IndexOf(match.Text);

                    // replaceStr is the text after the matched marker. Its first comma part must
                    // hold at least two space-separated words: the event name, then the table
                    // name.
                    string replaceStr = matchLine.Substring(index + match.Text.Length);

                    String[] line = replaceStr.Split(new string[] { "," },
                        StringSplitOptions.RemoveEmptyEntries);

                    string eventName = string.Empty;
                    string returnDataName = string.Empty;

                    if (line != null && line.Length > 0) 
                    {

                        String[] line2 = line[0].Split(new string[] { " "},
                            StringSplitOptions.RemoveEmptyEntries);
                        if (line2 != null && line2.Length >= 2)
                        {
                            eventName = line2[0];
                            returnDataName = line2[1];
                        }
                        else
                        {
                            // Lines that do not have this shape are stepped over.
                            scintillaControl.Selection.Start = match.Start;
                            scintillaControl.Selection.End = match.Start + 1;
                            match = scintillaControl.FindReplace.Find(regex, false);
                            continue; 
                        }
                    }
                        // The event-name word and the space after it are removed from "function "
                        // plus the line. The table name and the LuaMakerOnEventDlg assignment are
                        // appended, and the event name is joined to "_OnEventDefined". A first
                        // part "Btn1 ev" thus gives a header function _OnEventDefinedBtn1(ev...
                        // followed by ev = LuaMakerOnEventDlg("Btn1").
                        eventName = eventName.Replace("(", "").Replace(" ", "");
                        string tempStr = ("function " + matchLine).Replace(eventName + " ", "") + returnDataName + " = LuaMakerOnEventDlg(\"" + eventName + "\")" + "\r\n".Replace(";", "");
                        string[] sub1 = tempStr.Split(new string[] { "_OnEventDefined" }, StringSplitOptions.RemoveEmptyEntries);
                        if (sub1 != null && sub1.Length == 2)
                        {
                            tempStr = sub1[0] + "_OnEventDefined" + eventName + sub1[1];
                        }
                        Range tempRange = replaceNext(matchLine, tempStr);
                        tempRange.Select();
                        replaceNext(matchLine, tempStr);

                        // returnDataName may still carry ")" or a line break; TranslateGetFld
                        // strips them.
                        TranslateGetFld(returnDataName);
                }
                // Starting 10 characters in steps past the marker, which the inserted "function "
                // shifted by 9.
                scintillaControl.Selection.Start = match.Start + 10;
                scintillaControl.Selection.End = match.Start + 11;
                match = scintillaControl.FindReplace.Find(regex, false);
            }
        }

        /// <summary>
        /// Inside the current handler, up to the next "_End", turns t._GetFld("F1") into t.F1 and
        /// then changes that "_End" into "end". For example, v = t._GetFld("F1") + 1 becomes v =
        /// t.F1 + 1.
        /// </summary>
        public void TranslateGetFld(string luaTableName)
        {
            luaTableName = luaTableName.Replace(")", "").Replace(" ", "").Replace("\r", "").Replace("\n", "");
            Range endR = findNextR(false, "_End");
            int endLineNumber = endR.EndingLine.Number;
            Range matchR = findNextR(false, luaTableName + "._GetFld");
            while (matchR != null && matchR.EndingLine.Number < endLineNumber)
            {
                if (matchR.StartingLine.Number == matchR.EndingLine.Number)
                {
                    string matchLine = matchR.StartingLine.Text;
                    // Only lines with at least two double quotes are rewritten. The field name is
                    // the piece after the first quote past "._GetFld" (8 characters): ("F1")
                    // splits into "(", "F1" and ")".
                    if (matchLine.IndexOf("\"") < matchLine.LastIndexOf("\""))
                    {
                        int startIndex = matchLine.IndexOf("._GetFld");
                        string temp = matchLine.Substring(startIndex + 8);
                        string[] split = temp.Split(new string[] { "\"" }, StringSplitOptions.RemoveEmptyEntries);
                        string sname = split[1];
                        //匹配正则式，需要用小括号将匹配的内容放在其中 
                        string regrexStr = luaTableName + @"._GetFld\s*\(\s*" + "\"" + sname + "\"" + @"\s*\)";

                        // Spaces are allowed inside the parentheses. Other field names on the same
                        // line are handled when the search reaches them.
                        Regex tempRegex = new Regex(regrexStr, RegexOptions.IgnoreCase | RegexOptions.Compiled);
                        string replaceStr = tempRegex.Replace(matchLine,
                                new MatchEvaluator(ReplaceGetFld));

                        Range tempRange = replaceNext(matchLine, replaceStr);
                        tempRange.Select();
                        replaceNext(matchLine, replaceStr);
                    }
                }
                scintillaControl.Selection.Start = matchR.Start;
                scintillaControl.Selection.End = matchR.Start + 1;
                matchR = findNextR(false, luaTableName + "._GetFld");
            }
            Range end = replaceNext("_End", "end");
            if (end != null)
            {
                end.Select();
                replaceNext("_End", "end");
            }
        }

        private static string ReplaceGetFld(Match m)
        {
            string s1 = m.ToString();
            // Joins the text before the first '.' to the quoted field name, so t._GetFld("F1")
            // becomes t.F1.
            if (s1.IndexOf("\"") < s1.LastIndexOf("\""))
            {
                int startIndex1 = s1.IndexOf("\"");
                int startIndex2 = s1.LastIndexOf("\"");
                string second = s1.Substring(startIndex1 + 1, startIndex2 - startIndex1 - 1);
                int startIndex3 = s1.IndexOf(".");
                string first = s1.Substring(0,startIndex3);
                s1 = first + "." + second;
            }
            return s1;

        }

        /// <summary>
        /// 移除_DefineEventObject代码
        /// </summary>
        public void RemoveDefineEventObject()
        {
            // Deletes every _DefineEventObject block, from its first line through the line that
            // holds the next "_End".
            scintillaControl.Caret.Goto(0);
            //找到第一个EventObject
            Range matchR = findNextR(false, "_DefineEventObject");
            while (matchR != null)
            {
                // Selecting the match puts the caret on the match's line, which is the line
                // LineDelete removes.
                matchR.Select();
                //endR 一般情况是_end;
                Range endR = findNextR(false, "_End");
                if (matchR.StartingLine.Number <= endR.StartingLine.Number)
                {
                    int deleteLineCount = endR.StartingLine.Number - matchR.StartingLine.Number;
                    for (int i = 0; i < deleteLineCount + 1; i++)
                    {
                        scintillaControl.NativeInterface.LineDelete();
                    }
                }
                matchR = findNextR(false, "_DefineEventObject");
            }
        }

        /// <summary>
        /// 转换_RegisterPrice函数
        /// </summary>
        private void TranslateRegisterPrice()
        {
            //找到所有的registerprice，并对相应参数取出。
            scintillaControl.Caret.Goto(0);
            // Normalises two-argument _RegisterPrice calls to positional form, keeping any text
            // before the marker. For example, _RegisterPrice(priceObj=p, eventName="E") becomes
            // _RegisterPrice(p,"E").
            Range matchR = findNextR(false, "_RegisterPrice");
            while (matchR != null)
            {
                //对内容进行替换
                if (matchR.StartingLine.Number == matchR.EndingLine.Number)
                {
                    string matchLine = matchR.StartingLine.Text;

                    string[] line = matchLine.Split(new string[] { "," },
                        StringSplitOptions.RemoveEmptyEntries);
                    if (line != null && line.Length == 2)
                    {
                        string priceObj = line[0];
                        string strPriceChanged = line[1];

                        string functionBegin = string.Empty;
                        //第一个参数的判断
                        if ((line[0].IndexOf("=") != -1 && line[0].IndexOf("=") < line[0].IndexOf("\"")
                            && line[0].IndexOf("\"") < line[0].LastIndexOf("\"")) ||
                            (line[0].IndexOf("=") != -1 && line[0].IndexOf("\"") == -1))
                        {
                            int index1 = line[0].IndexOf("=");
                            priceObj = line[0].Substring(index1 + 1).Trim();
                            int index2 = line[0].IndexOf("_RegisterPrice");
                            string tempStr = string.Empty;
                            if (index2 != -1)
                            {
                                tempStr = line[0].Substring(0, index2);
                            }
                            functionBegin = tempStr + "_RegisterPrice(" + priceObj;
                        }
                        else
                        {
                            functionBegin = priceObj;
                        }

                        //第二个参数判断
                        if ((line[1].IndexOf("=") != -1 && line[1].IndexOf("=") < line[1].IndexOf("\"")
                            && line[1].IndexOf("\"") < line[1].LastIndexOf("\"")) ||
                            (line[1].IndexOf("=") != -1 && line[1].IndexOf("\"") == -1))
                        {
                            int index3 = line[1].IndexOf("=");
                            strPriceChanged = line[1].Substring(index3 + 1);
                        }
                        // The parts are joined with "," and no space, and the second part keeps
                        // the rest of the line.
                        functionBegin = functionBegin + "," + strPriceChanged;

                        Range tempRange = replaceNext(matchLine, functionBegin);
                        tempRange.Select();
                        replaceNext(matchLine, functionBegin);
                    }
                }
                scintillaControl.Selection.Start = matchR.Start;
                scintillaControl.Selection.End = matchR.Start + 1;
                matchR = findNextR(false, "_RegisterPrice");
            }
        }

        /// <summary>
        /// 转换_OnEventPrice函数
        /// </summary>
        private void TranslateOnEventPrice()
        {
            // Performs the same header rewrite as TranslateOnEventExecution for _OnEventPrice
            // lines, with the LuaMakerOnEventPrice assignment placed directly after the header.
            // TranslateLuaTable then rewrites the handler.
            scintillaControl.Caret.Goto(0);
            Range matchR = findNextR(false, "_OnEventPrice");
            while (matchR != null)
            {
                //对内容进行替换
                if (matchR.StartingLine.Number == matchR.EndingLine.Number)
                {
                    string matchLine = matchR.StartingLine.Text;

                    string[] line = matchLine.Split(new string[] { "," },
                        StringSplitOptions.RemoveEmptyEntries);
                    if (line != null && line.Length == 3)
                    {
                        string functionBegin = string.Empty;
                        string eventName = line[0];
                        string eventParameter = line[1];
                        string strPrice = line[2];

                        //第一个参数判断
                        int index1 = line[0].IndexOf("_OnEventPrice(");
                        if (index1 != -1)
                        {
                            // 14 is the length of "_OnEventPrice(", so temp is the first
                            // argument's text.
                            string temp = eventName.Substring(index1 + 14, eventName.Length - (index1 + 14));
                            //如果有 =, 而且=在双引号左边，并且第一个双引号和最后一个双引号不同  ||   没有双引号
                            if ((temp.IndexOf("=") != -1 && temp.IndexOf("=") < temp.IndexOf("\"")
                                && temp.IndexOf("\"") < temp.LastIndexOf("\"")) || 
                                (temp.IndexOf("=") != -1 && temp.IndexOf("\"") == -1))
                            {
                                int index2 = temp.IndexOf("=");
                                eventName = temp.Substring(index2 + 1, temp.Length - (index2 + 1));
                            }
                            else
                            {
                                eventName = temp;
                            }
                            eventName = eventName.TrimStart(new char[] { '\"' });
                            eventName = eventName.TrimEnd(new char[] { '\"' });
                            string tempStr = line[0].Substring(0, index1);
                            functionBegin = tempStr + "function _OnEventPrice" + eventName + "(";
                        }

                        //第二个参数判断
                        if ((line[1].IndexOf("=") != -1 && line[1].IndexOf("=") < line[1].IndexOf("\"")
                            && line[1].IndexOf("\"") < line[1].LastIndexOf("\"")) ||
                            (line[1].IndexOf("=") != -1 && line[1].IndexOf("\"") == -1))
                        {
                            int index2 = line[1].IndexOf("=");
                            eventParameter = line[1].Substring(index2 + 1, line[1].Length - (index2 + 1));
                        }

                        //第三个参数判断
                        string localObjectName = string.Empty;
                        string[] subLine = line[2].Split(new char[] { ' ' },
                        StringSplitOptions.RemoveEmptyEntries);
                        if (subLine != null && subLine.Length == 2)
                        {
                            strPrice = subLine[1];
                            int index2 = strPrice.IndexOf(")");
                            localObjectName = strPrice.Substring(0, index2);
                        }

                        if (eventParameter.Contains("{}"))
                        {
                            functionBegin += strPrice;
                        }
                        else
                        {
                            functionBegin += eventParameter + "," + strPrice;
                        }
                        functionBegin = functionBegin.Replace(";", "");

                        functionBegin += localObjectName + " = LuaMakerOnEventPrice(\"" + eventName + "\")" + "\r\n";

                        Range tempRange = replaceNext(matchLine, functionBegin);
                        tempRange.Select();
                        replaceNext(matchLine, functionBegin);

                        TranslateLuaTable(localObjectName);
                    }
                }
                scintillaControl.Selection.Start = matchR.Start;
                scintillaControl.Selection.End = matchR.Start + 1;
                matchR = findNextR(false, "_OnEventPrice");
            }
        }

        /// <summary>
        /// Within the current handler, turns "p.get" into "p:get" (a Lua method call) on each line
        /// before the next "_End", then changes that "_End" into "end".
        /// </summary>
        private void TranslateDTSPrice(string dtsPrice)
        {
            dtsPrice = dtsPrice.Replace(")", "").Replace(" ", "").Replace("\r", "").Replace("\n", "");
            Range endR = findNextR(false, "_End");
            int endLineNumber = endR.EndingLine.Number;
            Range matchR = findNextR(false, dtsPrice + ".get");
            while (matchR != null && matchR.EndingLine.Number < endLineNumber)
            {
                if (matchR.StartingLine.Number == matchR.EndingLine.Number)
                {
                    string matchLine = matchR.StartingLine.Text;
                    string tempStr = matchLine.Replace(dtsPrice + ".get", dtsPrice + ":get");
                    Range tempRange = replaceNext(matchLine, tempStr);
                    tempRange.Select();
                    replaceNext(matchLine, tempStr);
                }
                scintillaControl.Selection.Start = matchR.Start;
                scintillaControl.Selection.End = matchR.Start + 1;
                matchR = findNextR(false, dtsPrice + ".get");
            }
            Range end = replaceNext("_End", "end");
            if (end != null)
            {
                end.Select();
                replaceNext("_End", "end");
            }
        }

        /// <summary>
        /// Single-name form. On each line containing ".name(", calls whose argument is one quoted
        /// string or one word are rewritten by ReplaceDotFuncName. For example,
        /// o.setIssueCode("A1") preceded by a space becomes setIssueCode(o,"A1").
        /// </summary>
        private void TranslateDotFunc(string dotFunc)
        {
            scintillaControl.Caret.Goto(0);
            Range matchR = findNextR(false, "."+ dotFunc +"(");
            while (matchR != null)
            {
                if (matchR.StartingLine.Number == matchR.EndingLine.Number)
                {
                    string matchLine = matchR.StartingLine.Text;

                    string regrexStr = @"[-+*/%<>= (\t\r\n][^-+*/%<>= (\t\r\n]*\s*." + dotFunc + "\\(\\\"(?<content>[\\w\\W]*?)\\\"\\)" + @"|[-+*/%<>= (\t\r\n][^-+*/%<>= (\t\r\n]*\s*." + dotFunc + "\\(\\w*\\)";

                    // A match must start at an operator, space, tab, "(" or line break, so a
                    // receiver at the very start of a line is not rewritten.
                    Regex regex = new Regex(regrexStr, RegexOptions.IgnoreCase | RegexOptions.Compiled);
                    string replaceStr = regex.Replace(matchLine,
                            new MatchEvaluator(ReplaceDotFuncName));
                    Range tempRange = replaceNext(matchLine, replaceStr);
                    tempRange.Select();
                    replaceNext(matchLine, replaceStr);
                }

                scintillaControl.Selection.Start = matchR.Start;
                scintillaControl.Selection.End = matchR.Start + 1;
                matchR = findNextR(false, "." + dotFunc + "(");
            }
        }

        private void TranslateDotFunc(List<string> dotFuncList)
        {
            // The names are joined into one unescaped alternation, such as
            // "toString|toInt|setPrice", that matches anywhere in the text. Each hit's lines are
            // then rewritten with a broader pattern.
            scintillaControl.Caret.Goto(0);
            string regex = string.Empty;
            int i = 0;
            foreach (string dotFunc in dotFuncList)
            {
                if (i == dotFuncList.Count - 1)
                {
                    regex += dotFunc;
                }
                else
                {
                    regex += dotFunc + @"|";
                }
                i++;
            }
            Regex tempR = new Regex(regex);
            Range matchR = scintillaControl.FindReplace.Find(tempR);
            while (matchR != null)
            {
                // textRange comes from SMUtility.Tools.GetRangeFromRangeLines for the hit, and its
                // text is what gets rewritten and replaced.
                Range textRange = SMUtility.Tools.GetRangeFromRangeLines(matchR, scintillaControl);

                string matchLine = textRange.Text;
                string dotFunc = matchR.Text;
                // "[\s\S]*" is greedy, so the call text runs to the last ")" in that text. For "p
                // = a.b.setPrice(1)", the match is "a.b.setPrice(1)", which ReplaceDotFuncName
                // turns into "setPrice(a.b,1)".
                string functionRegex = @"[^\s]*." + dotFunc + @"\s*\([\s\S]*\)";

                Regex tempRegex = new Regex(functionRegex, RegexOptions.IgnoreCase | RegexOptions.Compiled);
                string replaceStr = tempRegex.Replace(matchLine,
                        new MatchEvaluator(ReplaceDotFuncName));

                // The replacement is limited to textRange. The loop then steps one character past
                // the hit, so another listed name later on the same lines is handled in a later
                // round.
                scintillaControl.FindReplace.ReplaceAll(textRange, matchLine, replaceStr);

                scintillaControl.Selection.Start = matchR.Start;
                scintillaControl.Selection.End = matchR.Start + 1;
                matchR = scintillaControl.FindReplace.FindNext(tempR);
            }
        }

        /// <summary>
        /// Moves the receiver into the argument list. Example: "o.setPrice(10)" becomes
        /// "setPrice(o,10)", and "o.toString()" becomes "toString(o)". Any exception is logged and
        /// the match is kept as it is.
        /// </summary>
        private static string ReplaceDotFuncName(Match m)
        {
            try
            {
                string s1 = m.ToString();

                int index2 = m.Value.IndexOf("(");
                // The dot nearest before the first "(" separates receiver from method name, so a
                // dotted receiver stays whole: in "a.b.setPrice(1)" the receiver is "a.b".
                int firstDotIndex = m.Value.LastIndexOf(".", index2);
                string setTextParam = m.Value.Substring(firstDotIndex + 1, index2 - (firstDotIndex + 1));

                int startIndex = 0;
                int endIndex = s1.IndexOf("." + setTextParam);
                string tableName = s1.Substring(startIndex, endIndex - startIndex);
                tableName = tableName.Trim();
                // Every occurrence of "receiver." in the match is removed, not just the first.
                string newstr = s1.Replace(tableName + ".", "");

                // When "()" appears anywhere in the match, the receiver becomes the only argument.
                // Otherwise it is inserted, followed by a comma, before the existing arguments.
                if (newstr.Contains("()"))
                {
                    newstr = newstr.Replace(setTextParam + "(", setTextParam + "(" + tableName);
                }
                else
                {
                    newstr = newstr.Replace(setTextParam + "(", setTextParam + "(" + tableName + @",");                
                }
                return newstr;
            }
            catch (Exception ex)
            {
                // For example, a match without "(" makes LastIndexOf fail; the error is logged and
                // the match text is kept.
                log.Error(ex);
            }
            return m.Value;
        }

        private void TranslateToInt()
        {
            // Rewrites "receiver.toInt(" occurrences line by line through ReplaceDotFuncName,
            // using the same delimiter-led pattern as TranslateGetNumberValue.
            scintillaControl.Caret.Goto(0);
            Range matchR = findNextR(false, ".toInt(");
            while (matchR != null)
            {
                if (matchR.StartingLine.Number == matchR.EndingLine.Number)
                {
                    string matchLine = matchR.StartingLine.Text;

                    //匹配正则式，需要用小括号将匹配的内容放在其中 
                    string regrexStr = @"[-+*/%<>= (][^-+*/%<>= (]*\s*.toInt\(";

                    Regex regex = new Regex(regrexStr, RegexOptions.IgnoreCase | RegexOptions.Compiled);
                    string replaceStr = regex.Replace(matchLine,
                            new MatchEvaluator(ReplaceDotFuncName));
                    Range tempRange = replaceNext(matchLine, replaceStr);
                    tempRange.Select();
                    replaceNext(matchLine, replaceStr);
                }

                scintillaControl.Selection.Start = matchR.Start;
                scintillaControl.Selection.End = matchR.Start + 1;
                matchR = findNextR(false, ".toInt(");
            }
        }

        /// <summary>
        /// 转换_RegisterEventObject函数
        /// </summary>
        private void TranslateRegisterEventObject()
        {
            //找到所有的registerEventObject，并对相应参数取出。
            scintillaControl.Caret.Goto(0);
            // Normalises four-argument _RegisterEventObject calls, keeping any text before the
            // marker. Each name=value part keeps only its value, and the parts are rejoined with
            // ", ". For example, _RegisterEventObject(name="C", index=1, show=0, prop=2) becomes
            // _RegisterEventObject("C", 1, 0, 2).
            Range matchR = findNextR(false, "_RegisterEventObject");
            while (matchR != null)
            {
                //对内容进行替换
                if (matchR.StartingLine.Number == matchR.EndingLine.Number)
                {
                    string matchLine = matchR.StartingLine.Text;

                    string[] line = matchLine.Split(new string[] { "," },
                        StringSplitOptions.RemoveEmptyEntries);
                    if (line != null && line.Length == 4)
                    {
                        string registerObjObj = string.Empty;
                        string compenentName = line[0];
                        string nameOrIndex = line[1];
                        string showIndex = line[2];
                        string combinePropID = line[3];

                        if ((line[0].IndexOf("=") != -1 && line[0].IndexOf("=") < line[0].IndexOf("\"")
                            && line[0].IndexOf("\"") < line[0].LastIndexOf("\"")) ||
                            (line[0].IndexOf("=") != -1 && line[0].IndexOf("\"") == -1))
                        {
                            int index1 = line[0].IndexOf("=");
                            registerObjObj = line[0].Substring(index1 + 1);
                            int index3 = line[0].IndexOf("_RegisterEventObject");
                            string tempStr = line[0].Substring(0, index3);
                            registerObjObj = tempStr + "_RegisterEventObject(" + registerObjObj;
                        }
                        else
                        {
                            registerObjObj = compenentName;
                        }

                        if (nameOrIndex.Length > 0)
                        {
                            if ((line[1].IndexOf("=") != -1 && line[1].IndexOf("=") < line[1].IndexOf("\"")
                                && line[1].IndexOf("\"") < line[1].LastIndexOf("\"")) ||
                                (line[1].IndexOf("=") != -1 && line[1].IndexOf("\"") == -1))
                            {
                                int index2 = line[1].IndexOf("=");
                                nameOrIndex = line[1].Substring(index2 + 1);
                            }
                        }
                        if (showIndex.Length > 0)
                        {
                            if ((line[2].IndexOf("=") != -1 && line[2].IndexOf("=") < line[2].IndexOf("\"")
                                && line[2].IndexOf("\"") < line[2].LastIndexOf("\"")) ||
                                (line[2].IndexOf("=") != -1 && line[2].IndexOf("\"") == -1))
                            {
                                int index2 = line[2].IndexOf("=");
                                showIndex = line[2].Substring(index2 + 1);
                            }
                        }
                        if (combinePropID.Length > 0)
                        {
                            if ((line[3].IndexOf("=") != -1 && line[3].IndexOf("=") < line[3].IndexOf("\"")
                                && line[3].IndexOf("\"") < line[3].LastIndexOf("\"")) ||
                                (line[3].IndexOf("=") != -1 && line[3].IndexOf("\"") == -1))
                            {
                                int index2 = line[3].IndexOf("=");
                                combinePropID = line[3].Substring(index2 + 1);
                            }
                        }

                        registerObjObj = registerObjObj + ", " + nameOrIndex + ", " + showIndex + ", " + combinePropID;

                        Range tempRange = replaceNext(matchLine, registerObjObj);
                        tempRange.Select();
                        replaceNext(matchLine, registerObjObj);
                    }
                }
                scintillaControl.Selection.Start = matchR.Start;
                scintillaControl.Selection.End = matchR.Start + 1;
                matchR = findNextR(false, "_RegisterEventObject");
            }
        }

        #region Range 相关函数
        //替换并选中当前匹配到的字符串
        private Range replaceNext(string findStr, string replaceStr)
        {
            // Replaces text only when the current selection is non-empty and is exactly one
            // occurrence of findStr. In every case it returns the next occurrence after the
            // selection, or null. Callers therefore call it twice: once to find, then, after
            // selecting the result, to replace.
            Range r = scintillaControl.Selection.Range;
            if (r.Length > 0)
            {
                if (r.Equals(scintillaControl.FindReplace.Find(r, findStr, false)))
                {
                    scintillaControl.Selection.Text = replaceStr;
                }
            }
            return findNextR(false, findStr);
        }

        private Range findNextR(bool searchUp, string findStr)
        {
            // Searches forward from the current selection with case-sensitive matching; the
            // searchUp argument is not passed on. A null result means there is no further match,
            // which ends every search loop in this class.
            Range r = scintillaControl.FindReplace.FindNext(findStr, false, SearchFlags.MatchCase);
            return r;
        }
        #endregion

    }
}
