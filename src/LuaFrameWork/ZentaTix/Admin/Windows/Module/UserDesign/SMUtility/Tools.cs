/*
 * Static helpers for a Lua strategy designer. A line-by-line Lua scanner pulls out functions with
 * their doc comments, top-level variables, and require and module names. The require helpers map
 * module names to files and walk the dependency graph breadth-first, using the same regexes as the
 * scanner. Encoding detection backs every file read and rewrite, and the remaining sections cover
 * XML and registry settings, GDS strategy files, designer tree nodes with their XML DOM, and
 * styles. LoadStyleCSS and LoadCommonStyle fill two shared static fields, and AppendStyleToXml
 * depends on them being called first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using log4net;
using Microsoft.Win32;
using ScintillaNet;
using UserDesign.SMGui.Common;

namespace ZentaTix.Admin.Windows.Module.UserDesign.SMUtility
{
    /// <summary>
    /// 设计器的公用工具：Lua 文档注释与 require 解析、样式、百分比、XML/注册表配置、文件检查、树节点遍历。
    /// </summary>
    public static class Tools
    {
        /// <summary>
        /// Logger named after the declaring class; the error and warning paths below write to it
        /// instead of throwing.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region Lua 解析
        public class ParamsClass
        {
            public string ParmsType = string.Empty;
            public string ParmsDesc = string.Empty;
            public string ParmsDefault = string.Empty;
        }

        /// <summary>
        /// VarsDesc is the comment lines directly above the assignment, joined by spaces;
        /// VarsDefault is the trimmed right-hand side text.
        /// </summary>
        public class VarsClass
        {
            public string VarsDesc = string.Empty;
            public string VarsDefault = string.Empty;
        }

        /// <summary>
        /// One parsed function; FuncMorphology is the signature text, e.g. "M.add(a, b)".
        /// </summary>
        public class FunctionText
        {
            public string FuncName = string.Empty;
            public string FuncMorphology = string.Empty;
            public string FuncDesc = string.Empty;
            public string Sample = string.Empty;
            public bool IsLocalFunction;
            public Dictionary<string, ParamsClass> Parms = new Dictionary<string, ParamsClass>();
            public List<string> ReturnVals = new List<string>();
            /// <summary>函数定义行与 end 行（0 起）</summary>
            public int FuncStartLine;
            public int FuncEndLine;
            /// <summary>
            /// Lower-case read-only aliases of the two 0-based line indexes.
            /// </summary>
            public int startline { get { return FuncStartLine; } }
            public int endline { get { return FuncEndLine; } }
        }

        /// <summary>
        /// Result of ExtractFromLua; Text is the whole source and ModuleName stays empty when no
        /// module(...) line was seen.
        /// </summary>
        public class CategoryNew
        {
            public string Text = string.Empty;
            public string ModuleName = string.Empty;
            public List<FunctionText> OwnedFunctions = new List<FunctionText>();
            /// <summary>
            /// Keyed by variable name, so a later top-level assignment to the same name replaces
            /// the earlier entry.
            /// </summary>
            public Dictionary<string, VarsClass> GlobalVarList = new Dictionary<string, VarsClass>();
            public Dictionary<string, VarsClass> LocalVarList = new Dictionary<string, VarsClass>();
            public List<string> RequireList = new List<string>();
        }

        /// <summary>
        /// modulename starts as the string inside require and may be replaced with the file's
        /// module name by ReviseGetRequireInfoFromContent; luafname is a resolved path that may not
        /// exist, so callers test File.Exists.
        /// </summary>
        public class requireclass
        {
            /// <summary>require 所在的整行，如 local m = require("LAPI")</summary>
            public string requirestring = string.Empty;
            public string modulename = string.Empty;
            public string luafname = string.Empty;
            public bool ismodule;
        }

        /// <summary>
        /// Two alternatives: groups 1-3 match "local function f(a,b)" style (name may hold dots and
        /// colons), and groups 4-6 match "f = function(a,b)" style (dots only). For "local function
        /// f(a,b)" the groups are 1="local ", 2="f", 3="a,b".
        /// </summary>
        private static readonly Regex funcRegex = new Regex(@"^\s*(local\s+)?function\s+([\w\.:]+)\s*\(([^)]*)\)|^\s*(local\s+)?([\w\.]+)\s*=\s*function\s*\(([^)]*)\)");
        /// <summary>
        /// Group 1 marks local, group 2 is a plain identifier (no dots), group 3 is everything
        /// after the equals sign.
        /// </summary>
        private static readonly Regex varRegex = new Regex(@"^\s*(local\s+)?([A-Za-z_][\w]*)\s*=\s*(.*)$");
        /// <summary>
        /// Accepts require("m"), require 'm' and require"m"; group 1 is the module name.
        /// </summary>
        private static readonly Regex requireRegex = new Regex(@"require\s*\(?\s*[""']([^""']+)[""']");
        /// <summary>
        /// Anchored at line start, so only lines that begin with a module call match.
        /// </summary>
        private static readonly Regex moduleRegex = new Regex(@"^\s*module\s*\(?\s*[""']([^""']+)[""']");
        /// <summary>
        /// Group 1 holds block openers and group 2 holds closers; BlockDelta counts them per line.
        /// </summary>
        private static readonly Regex blockRegex = new Regex(@"\b(function|if|for|while|do|repeat)\b|\b(end|until)\b");

        /// <summary>
        /// 从 Lua 文本取出函数（带其前面的 -- 文档注释：说明行、--@param 名 类型 说明、--@return、--@sample）、
        /// 顶层全局与局部变量、require 与 module。
        /// </summary>
        public static CategoryNew ExtractFromLua(string content)
        {
            // A null input gives null; an empty string gives an empty category with no entries.
            if (content == null)
            {
                return null;
            }
            CategoryNew cat = new CategoryNew();
            cat.Text = content;
            // Carriage returns are removed so the split indexes match editor line numbers stored
            // in FuncStartLine and FuncEndLine.
            string[] lines = content.Replace("\r", "").Split('\n');
            // Holds consecutive comment lines; it is cleared after every code line, including
            // blank ones, so a doc block only attaches to the declaration directly below it.
            List<string> comments = new List<string>();
            // Nesting depth of blocks outside function bodies; zero means top level.
            int depth = 0;
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("--"))
                {
                    // All leading dashes are stripped, so "--@param a" and "---@param a" both
                    // become "@param a".
                    comments.Add(line.TrimStart('-').Trim());
                    continue;
                }
                // Lines inside top-level function bodies are skipped by the jump below, so module
                // and require calls there are not collected.
                Match m = moduleRegex.Match(line);
                if (m.Success)
                {
                    cat.ModuleName = m.Groups[1].Value;
                }
                foreach (Match r in requireRegex.Matches(line))
                {
                    // Duplicates are dropped and the order of first appearance is kept.
                    if (!cat.RequireList.Contains(r.Groups[1].Value)) cat.RequireList.Add(r.Groups[1].Value);
                }
                m = funcRegex.Match(line);
                if (m.Success)
                {
                    FunctionText fun = new FunctionText();
                    // Group 2 fails when the assignment alternative matched; in that case name,
                    // arguments and the local flag come from groups 5, 6 and 4.
                    bool isAssign = !m.Groups[2].Success || m.Groups[2].Value == "";
                    fun.FuncName = isAssign ? m.Groups[5].Value : m.Groups[2].Value;
                    string args = (isAssign ? m.Groups[6].Value : m.Groups[3].Value).Trim();
                    fun.IsLocalFunction = (isAssign ? m.Groups[4].Success : m.Groups[1].Success);
                    // "function M.add(a, b)" gives FuncName "M.add" and FuncMorphology "M.add(a,
                    // b)".
                    fun.FuncMorphology = fun.FuncName + "(" + args + ")";
                    fun.FuncStartLine = i;
                    ApplyDocComments(fun, comments, args);
                    // FindBlockEnd starts on the definition line, so its own function keyword
                    // opens depth 1.
                    fun.FuncEndLine = FindBlockEnd(lines, i);
                    cat.OwnedFunctions.Add(fun);
                    // At top level the scan jumps to the function's end line and the loop
                    // increment resumes after it. Inside an open block no jump is made, so nested
                    // bodies are scanned line by line.
                    if (depth == 0)
                    {
                        i = fun.FuncEndLine;
                    }
                    comments.Clear();
                    continue;
                }
                // Only top-level assignments become variables; assignments inside if, for or while
                // blocks are ignored.
                if (depth == 0)
                {
                    m = varRegex.Match(line);
                    // Lines starting with "if " and right-hand sides starting with "function" are
                    // excluded; "local count = 0" becomes LocalVarList["count"] with default "0".
                    if (m.Success && !line.StartsWith("if ") && !m.Groups[3].Value.StartsWith("function"))
                    {
                        VarsClass v = new VarsClass();
                        v.VarsDesc = string.Join(" ", comments.ToArray());
                        v.VarsDefault = m.Groups[3].Value.Trim();
                        Dictionary<string, VarsClass> list = m.Groups[1].Success ? cat.LocalVarList : cat.GlobalVarList;
                        list[m.Groups[2].Value] = v;
                    }
                }
                // The value is clamped at zero so extra end lines can never drive depth negative.
                depth = Math.Max(0, depth + BlockDelta(line));
                // Comments above an ordinary statement are discarded here, so they never reach a
                // later function.
                comments.Clear();
            }
            return cat;
        }

        private static void ApplyDocComments(FunctionText fun, List<string> comments, string args)
        {
            StringBuilder desc = new StringBuilder();
            bool inSample = false;
            foreach (string c in comments)
            {
                if (c.StartsWith("@param"))
                {
                    // Substring(6) drops "@param", and splitting into at most three parts keeps
                    // spaces in the description: "@param n number bar count" gives name "n", type
                    // "number", desc "bar count".
                    string[] parts = c.Substring(6).Trim().Split(new char[] { ' ', '\t' }, 3, StringSplitOptions.RemoveEmptyEntries);
                    // A bare "@param" has no name and is ignored.
                    if (parts.Length == 0) continue;
                    ParamsClass p = new ParamsClass();
                    if (parts.Length > 1) p.ParmsType = parts[1];
                    if (parts.Length > 2) p.ParmsDesc = parts[2];
                    // A repeated @param for the same name replaces the earlier entry.
                    fun.Parms[parts[0]] = p;
                    inSample = false;
                }
                else if (c.StartsWith("@return"))
                {
                    // Each @return line adds one entry, which may be an empty string.
                    fun.ReturnVals.Add(c.Substring(7).Trim());
                    inSample = false;
                }
                else if (c.StartsWith("@sample"))
                {
                    fun.Sample = c.Substring(7).Trim();
                    inSample = true;
                }
                else if (inSample)
                {
                    // Sample lines are joined with CRLF; when @sample itself had no text, the
                    // first continuation line gets no leading newline.
                    fun.Sample += (fun.Sample.Length > 0 ? "\r\n" : "") + c;
                }
                else if (c.Length > 0)
                {
                    desc.Append(desc.Length > 0 ? " " : "").Append(c);
                }
            }
            fun.FuncDesc = desc.ToString();
            // Argument names from the signature fill in any missing keys, so undocumented
            // parameters still appear; an empty argument list splits to one empty string and adds
            // nothing.
            foreach (string a in args.Split(','))
            {
                string name = a.Trim();
                if (name.Length > 0 && !fun.Parms.ContainsKey(name)) fun.Parms[name] = new ParamsClass();
            }
        }

        /// <summary>
        /// Net nesting change for one line: +1 per opener and -1 per end or until. "if x then
        /// return end" gives 0, "for i=1,n do" gives +1, and a bare "do" gives +1.
        /// </summary>
        private static int BlockDelta(string line)
        {
            // Trailing comments and single-line quoted strings are removed first, so words like
            // "end" inside them are not counted.
            line = Regex.Replace(line, @"--.*$|""[^""]*""|'[^']*'", "");
            int delta = 0;
            foreach (Match m in blockRegex.Matches(line))
            {
                // A do on the same line as for or while is skipped because the loop keyword
                // already opened the block.
                if (m.Groups[2].Success) delta--;
                else if (m.Value == "do" && Regex.IsMatch(line, @"\b(for|while)\b")) continue;
                else delta++;
            }
            return delta;
        }

        /// <summary>
        /// Returns the first index at or after start where the running depth is zero or below, or
        /// the last line when it never closes. "function f()", "if a then", "end", "end" returns
        /// the fourth line; "function f() return 1 end" returns start itself.
        /// </summary>
        private static int FindBlockEnd(string[] lines, int start)
        {
            int depth = 0;
            for (int i = start; i < lines.Length; i++)
            {
                string line = lines[i].Trim();
                // Comment lines are skipped entirely and never change depth.
                if (line.StartsWith("--")) continue;
                depth += BlockDelta(line);
                if (depth <= 0) return i;
            }
            return lines.Length - 1;
        }

        /// <summary>
        /// 收集 content 中的 require，键为模块名；luafname 在 dir 下按 模块名.lua 找，找不到再在系统、用户与回测目录找。
        /// </summary>
        public static void GetRequireInfoFromContent(ref Dictionary<string, requireclass> requireList, string content, string dir)
        {
            // ref lets a caller pass null and receive a new dictionary; existing entries are kept,
            // and a later require of the same module replaces the earlier record.
            if (requireList == null) requireList = new Dictionary<string, requireclass>();
            foreach (string raw in (content ?? "").Replace("\r", "").Split('\n'))
            {
                string line = raw.Trim();
                if (line.StartsWith("--")) continue;
                // Only the first require on a line is recorded here, while ExtractFromLua takes
                // every match.
                Match m = requireRegex.Match(line);
                if (!m.Success) continue;
                requireclass rc = new requireclass();
                rc.requirestring = line;
                rc.modulename = m.Groups[1].Value;
                rc.luafname = FindLuaFile(rc.modulename, dir);
                requireList[rc.modulename] = rc;
            }
        }

        /// <summary>给每个 require 标出所需文件是否是 module，并取其 module 名。</summary>
        public static Dictionary<string, requireclass> ReviseGetRequireInfoFromContent(Dictionary<string, requireclass> requireList, string content)
        {
            // Entries whose resolved files exist are read with their detected encoding and parsed;
            // other entries are left as they are. The records are changed in place and the same
            // dictionary is returned.
            foreach (requireclass rc in requireList.Values)
            {
                if (File.Exists(rc.luafname))
                {
                    string text = GetTxtFileContent(rc.luafname);
                    rc.ismodule = IsModuleFromContent(text);
                    CategoryNew cat = ExtractFromLua(text);
                    // The name is replaced only when the file has a module line and the parser
                    // found a non-empty module name.
                    if (rc.ismodule && cat.ModuleName != "") rc.modulename = cat.ModuleName;
                }
            }
            return requireList;
        }

        /// <summary>
        /// Resolves requires in content against dir and keeps only existing paths, once each, since
        /// two module names can resolve to the same file.
        /// </summary>
        public static List<string> GetAllRequireFromContent(string content, string dir)
        {
            Dictionary<string, requireclass> list = new Dictionary<string, requireclass>();
            GetRequireInfoFromContent(ref list, content, dir);
            List<string> files = new List<string>();
            foreach (requireclass rc in list.Values)
            {
                if (File.Exists(rc.luafname) && !files.Contains(rc.luafname)) files.Add(rc.luafname);
            }
            return files;
        }

        /// <summary>luaFile 直接与间接 require 的全部 Lua 文件。</summary>
        public static string[] GetAllRequireLuaFile(string luaFile)
        {
            // Breadth-first walk: a file is enqueued only when it is newly added to all, so each
            // file is read once and require cycles terminate. The starting file is excluded by
            // exact string comparison.
            List<string> all = new List<string>();
            Queue<string> todo = new Queue<string>();
            todo.Enqueue(luaFile);
            while (todo.Count > 0)
            {
                string f = todo.Dequeue();
                // A missing start file, or a required file that vanished, is skipped, so a missing
                // start yields an empty array.
                if (!File.Exists(f)) continue;
                // Each file's requires are resolved against that file's own directory first.
                foreach (string r in GetAllRequireFromContent(GetTxtFileContent(f), Path.GetDirectoryName(f)))
                {
                    if (!all.Contains(r) && r != luaFile)
                    {
                        all.Add(r);
                        todo.Enqueue(r);
                    }
                }
            }
            return all.ToArray();
        }

        /// <summary>
        /// Dotted module names become subfolders, so "a.b" becomes "a\b.lua". The search tries dir
        /// and then four folders under the startup path, and the first existing file wins. When
        /// none exists it still returns a path under dir, or under the startup path when dir is
        /// empty.
        /// </summary>
        private static string FindLuaFile(string moduleName, string dir)
        {
            string name = moduleName.Replace('.', '\\') + ".lua";
            string start = Application.StartupPath;
            // The folder strings are appended to the startup path by plain concatenation, not
            // Path.Combine.
            foreach (string d in new string[] { dir, start + DesignView.Util.Strings.SystemModeLuaPath, start + DesignView.Util.Strings.UserModelLuaPath, start + DesignView.Util.Strings.BackTest, start + DesignView.Util.Strings.sysssPath })
            {
                if (string.IsNullOrEmpty(d)) continue;
                string path = Path.Combine(d, name);
                if (File.Exists(path)) return path;
            }
            return Path.Combine(string.IsNullOrEmpty(dir) ? start : dir, name);
        }

        /// <summary>
        /// True when any trimmed line starts with a module call; "-- module(...)" starts with
        /// dashes and does not match.
        /// </summary>
        public static bool IsModuleFromContent(string content)
        {
            foreach (string raw in (content ?? "").Replace("\r", "").Split('\n'))
            {
                if (moduleRegex.IsMatch(raw.Trim())) return true;
            }
            return false;
        }

        /// <summary>系统目录（lua\system、lua\sysss、lua\backtest）下的 Lua 文件</summary>
        public static bool IsSysLua(string luaFile)
        {
            // Case-insensitive prefix test on full paths; a relative luaFile resolves against the
            // current directory, which ExtractFilePath can change.
            string full = Path.GetFullPath(luaFile).ToLower();
            string start = Application.StartupPath;
            foreach (string d in new string[] { DesignView.Util.Strings.SystemModeLuaPath, DesignView.Util.Strings.sysssPath, DesignView.Util.Strings.BackTest })
            {
                if (full.StartsWith(Path.GetFullPath(start + d).ToLower())) return true;
            }
            return false;
        }

        /// <summary>用户目录里已有同名 Lua 文件时返回其路径，否则返回空串。</summary>
        public static string CheckDuplicationLuaFile(string luaFileName)
        {
            // Only the base name is kept and the extension is forced to .lua, so "C:\x\Foo.txt"
            // checks for "Foo.lua"; the user folder is searched before the system folder.
            string name = Path.GetFileNameWithoutExtension(luaFileName) + ".lua";
            string start = Application.StartupPath;
            foreach (string d in new string[] { DesignView.Util.Strings.UserModelLuaPath, DesignView.Util.Strings.SystemModeLuaPath })
            {
                string path = start + d + name;
                if (File.Exists(path)) return path;
            }
            return "";
        }

        /// <summary>目录中出现同名（不论大小写）的 Lua 文件时写日志。</summary>
        public static void ChkIsExistDupLuaFileName(string luaFile)
        {
            // Only logs: a file counts when its name differs from luaFile's name in letter case
            // alone, and the exact same name is skipped.
            string dir = Path.GetDirectoryName(luaFile);
            if (!Directory.Exists(dir)) return;
            string name = Path.GetFileName(luaFile);
            foreach (string f in Directory.GetFiles(dir, "*.lua"))
            {
                if (Path.GetFileName(f) != name && string.Equals(Path.GetFileName(f), name, StringComparison.OrdinalIgnoreCase))
                {
                    log.Warn("Duplicate lua file name: " + f);
                }
            }
        }

        /// <summary>含 matlab 调用的脚本只能在装有 MatLab 的机器上运行。</summary>
        public static bool IsCanRunMatLab(string content)
        {
            // The word is searched case-insensitively anywhere in the content, comments included;
            // null or absent content returns true without touching the registry.
            if (content == null || content.IndexOf("matlab", StringComparison.OrdinalIgnoreCase) < 0) return true;
            // Presence of the vendor key under HKLM is taken to mean an installation exists.
            if (Registry.LocalMachine.OpenSubKey("SOFTWARE\\MathWorks\\MATLAB") != null) return true;
            MessageBox.Show("本机没有安装 MatLab，不能运行含 MatLab 调用的策略。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return false;
        }

        /// <summary>把一行或多行的匹配扩展到整行的文本范围。</summary>
        public static ScintillaNet.Range GetRangeFromRangeLines(ScintillaNet.Range range, Scintilla scintilla)
        {
            // Converts both positions to line numbers and spans from the start of the first line
            // to the end of the last, so a match in the middle of one line covers that whole line.
            int startLine = scintilla.Lines.FromPosition(range.Start).Number;
            int endLine = scintilla.Lines.FromPosition(range.End).Number;
            return scintilla.GetRange(scintilla.Lines[startLine].StartPosition, scintilla.Lines[endLine].EndPosition);
        }
        #endregion

        #region 文本检查
        /// <summary>
        /// True when at least one character lies in the CJK range U+4E00 to U+9FA5; null gives
        /// false.
        /// </summary>
        public static bool IsHz(string text)
        {
            return text != null && Regex.IsMatch(text, @"[\u4e00-\u9fa5]");
        }

        /// <summary>返回 text 中的汉字或特殊字符，没有则返回空串。</summary>
        public static string IsHzOrSpecChar(string text)
        {
            StringBuilder sb = new StringBuilder();
            // Anything other than ASCII letters, digits, underscore, hyphen and dot counts, spaces
            // included; each distinct character appears once in order, so "my file(1)" gives "
            // ()".
            foreach (Match m in Regex.Matches(text ?? "", @"[^A-Za-z0-9_\-\.]"))
            {
                if (sb.ToString().IndexOf(m.Value) < 0) sb.Append(m.Value);
            }
            return sb.ToString();
        }

        /// <summary>GDS 中的目录与文件名没有非法字符时返回文件路径，否则返回空串。</summary>
        public static string ConvertGdsNoSpecChar(string gdsFilePath)
        {
            // Load and XPath errors are not caught and reach the caller.
            XmlDocument doc = new XmlDocument();
            doc.Load(gdsFilePath);
            // Selects every element that has no child elements, i.e. the leaves whose text may be
            // a file path.
            foreach (XmlNode node in doc.SelectNodes("//*[not(*)]"))
            {
                string text = node.InnerText.Trim();
                // Only values ending in .lua or .xml (case-sensitive) are tested; a single invalid
                // path character in any of them makes the whole result empty.
                if ((text.EndsWith(".lua") || text.EndsWith(".xml")) && text.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
                {
                    return "";
                }
            }
            return gdsFilePath;
        }
        #endregion

        #region 百分比
        /// <summary>50 → "50%"</summary>
        public static string ChangeIntToPercent(int value)
        {
            // Negative values keep their sign, e.g. -5 gives "-5%".
            return value.ToString() + "%";
        }

        /// <summary>"50%" → 50；不是数字时为 0。</summary>
        public static int ChangePercentToInt(string value)
        {
            int result;
            // TryParse leaves 0 on failure, and only a trailing percent sign is removed: " 75% "
            // gives 75, while "7.5%", "%50" and null give 0.
            int.TryParse((value ?? "").Trim().TrimEnd('%'), out result);
            return result;
        }
        #endregion

        #region 文件
        public static string ExtractShortFileName(string fileName)
        {
            // "C:\p\a.gds" gives "a.gds".
            return Path.GetFileName(fileName);
        }

        /// <summary>把工程文件所在目录设为当前目录，工程里的相对路径据此解析。</summary>
        public static string ExtractFilePath(string fileName)
        {
            // Changes the process-wide current directory; for a root path or null the directory is
            // null and the current directory is left alone.
            string dir = Path.GetDirectoryName(fileName);
            if (Directory.Exists(dir)) Directory.SetCurrentDirectory(dir);
            return dir;
        }

        /// <summary>工程目录不存在时建立它（失败则退回启动目录下的 Project）。</summary>
        public static string GetNewProjDir(string dir)
        {
            try
            {
                // CreateDirectory does nothing when the folder already exists, so an existing dir
                // is returned unchanged; if the fallback also fails, that exception leaves the
                // catch.
                Directory.CreateDirectory(dir);
                return dir;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                string fallback = Application.StartupPath + "\\Project";
                Directory.CreateDirectory(fallback);
                return fallback;
            }
        }

        /// <summary>
        /// Detects the byte-order mark: EF BB BF is UTF-8, FF FE is UTF-16 little-endian, FE FF is
        /// UTF-16 big-endian. Anything else, including files shorter than three bytes whose unread
        /// buffer bytes stay zero, gives Encoding.Default.
        /// </summary>
        public static Encoding GetType(string fileName)
        {
            byte[] head = new byte[3];
            using (FileStream fs = File.OpenRead(fileName))
            {
                fs.Read(head, 0, 3);
            }
            if (head[0] == 0xEF && head[1] == 0xBB && head[2] == 0xBF) return Encoding.UTF8;
            if (head[0] == 0xFF && head[1] == 0xFE) return Encoding.Unicode;
            if (head[0] == 0xFE && head[1] == 0xFF) return Encoding.BigEndianUnicode;
            return Encoding.Default;
        }

        public static string GetTxtFileContent(string fileName)
        {
            // ReadAllText still honours a byte-order mark, so the detected encoding matters mainly
            // for files without one, which are read with the system default code page.
            return File.ReadAllText(fileName, GetType(fileName));
        }

        /// <summary>按文件原有编码写回。</summary>
        public static void SaveTxtFileContentWithEncoding(string content, string fileName)
        {
            // New files are written as UTF-8 with a byte-order mark; existing files without a mark
            // are rewritten in Encoding.Default.
            Encoding encoding = File.Exists(fileName) ? GetType(fileName) : Encoding.UTF8;
            File.WriteAllText(fileName, content, encoding);
        }

        /// <summary>
        /// Rewrites a text file as UTF-8, reading it in its current encoding (GetType); withBom
        /// says whether the UTF-8 byte-order mark is written. A missing file is left alone.
        /// </summary>
        public static void utf8save(string fileName, bool withBom)
        {
            if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
            {
                return;
            }
            string content = GetTxtFileContent(fileName);
            // With withBom false no mark is written, so a later GetType on that file returns
            // Encoding.Default rather than UTF-8.
            File.WriteAllText(fileName, content, new UTF8Encoding(withBom));
        }

        public static void ConvertAllDirLuaFilesTOAnsi(string dir)
        {
            // Recurses into subfolders and rewrites every .lua file in the system default code
            // page; characters that code page cannot represent are replaced by the encoder's
            // fallback.
            foreach (string f in Directory.GetFiles(dir, "*.lua", SearchOption.AllDirectories))
            {
                File.WriteAllText(f, GetTxtFileContent(f), Encoding.Default);
            }
        }

        /// <summary>文件被其他进程独占时返回提示，否则返回空串。</summary>
        public static string CheckFileIsExclusive(string fileName)
        {
            if (!File.Exists(fileName)) return "";
            try
            {
                // Opens for read and write with FileShare.None and closes at once; only an
                // IOException becomes the message, and other exceptions propagate.
                using (File.Open(fileName, FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }
                return "";
            }
            catch (IOException)
            {
                return "文件" + fileName + "正被其他程序使用，请关闭后再试。";
            }
        }

        public static string CheckDirFileIsExclusive(string dir)
        {
            if (!Directory.Exists(dir)) return "";
            // Stops at the first locked file and returns its message; a missing directory or no
            // locked file gives "".
            foreach (string f in Directory.GetFiles(dir, "*", SearchOption.AllDirectories))
            {
                string msg = CheckFileIsExclusive(f);
                if (msg != "") return msg;
            }
            return "";
        }
        #endregion

        #region 注册表与配置
        /// <summary>
        /// Case-insensitive; a null or unknown domain falls back to HKEY_CURRENT_USER.
        /// </summary>
        private static RegistryKey GetRoot(string domain)
        {
            switch ((domain ?? "").ToLower())
            {
                case "localmachine": return Registry.LocalMachine;
                case "classesroot": return Registry.ClassesRoot;
                case "users": return Registry.Users;
                default: return Registry.CurrentUser;
            }
        }

        public static string ReadRegistryKey(string domain, string path, string name)
        {
            // A missing key or value gives null; other values are converted with ToString, so a
            // DWORD 1 becomes "1".
            using (RegistryKey key = GetRoot(domain).OpenSubKey(path))
            {
                object value = key == null ? null : key.GetValue(name);
                return value == null ? null : value.ToString();
            }
        }

        public static void WriteRegistryKey(string domain, string path, string name, string value)
        {
            // CreateSubKey opens the path or creates it; the value is stored as a string.
            using (RegistryKey key = GetRoot(domain).CreateSubKey(path))
            {
                key.SetValue(name, value);
            }
        }

        /// <summary>XML 文件 root 元素下 item 子元素的文本；文件或元素不在时为 defaultValue。</summary>
        public static string GetXmlItemValue(string fileName, string root, string item, string defaultValue)
        {
            // root and item are joined into an XPath from the document, so root must start with
            // the document element name. Root "System/LuaEditorConfig" and item "LuaEditorZoom"
            // select System/LuaEditorConfig/LuaEditorZoom; an existing empty element returns ""
            // rather than defaultValue.
            if (!File.Exists(fileName)) return defaultValue;
            XmlDocument doc = new XmlDocument();
            doc.Load(fileName);
            XmlNode node = doc.SelectSingleNode(root + "/" + item);
            return node == null ? defaultValue : node.InnerText;
        }

        /// <summary>写 XML 文件 root 元素下的 item，缺的文件与元素一并建立。</summary>
        public static bool SetXmlItemValue(string fileName, string root, string item, string value)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                if (File.Exists(fileName)) doc.Load(fileName);
                // Walks root one segment at a time. In an empty document the first segment becomes
                // the document element, and a document element already named like the first
                // segment is stepped over. Otherwise each segment is found or appended under the
                // current parent.
                XmlNode parent = doc.DocumentElement;
                foreach (string part in root.Split('/'))
                {
                    if (parent == null)
                    {
                        parent = doc.AppendChild(doc.CreateElement(part));
                        continue;
                    }
                    if (parent == doc.DocumentElement && parent.Name == part) continue;
                    parent = parent.SelectSingleNode(part) ?? parent.AppendChild(doc.CreateElement(part));
                }
                XmlNode node = parent.SelectSingleNode(item) ?? parent.AppendChild(doc.CreateElement(item));
                node.InnerText = value;
                // Any failure while loading, building or saving is logged and reported as false.
                doc.Save(fileName);
                return true;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return false;
            }
        }

        /// <summary>The Studio's own settings (System/LuaEditorConfig/...): not UserConfig.xml, which each Studio start moves to the registry and deletes.</summary>
        private static string SysConfigPath
        {
            // CommonPath is concatenated directly with the startup path.
            get { return Application.StartupPath + DesignView.Util.Strings.CommonPath + "SysConfig.xml"; }
        }

        /// <summary>SysConfig.xml 中 path/item 的值，如 System/LuaEditorConfig/LuaEditorZoom。</summary>
        public static string GetSysConfigItemValue(string path, string item, string defaultValue)
        {
            // A missing file gives defaultValue; malformed XML throws from GetXmlItemValue.
            return GetXmlItemValue(SysConfigPath, path, item, defaultValue);
        }

        public static void SetSysConfigItemValue(string path, string item, string value)
        {
            // The success flag is discarded; failures are only logged.
            SetXmlItemValue(SysConfigPath, path, item, value);
        }

        /// <summary>把中文字段名写入 Lib\ZdhChsKeyWords.xml：&lt;root&gt;&lt;Para&gt;key&lt;/Para&gt;&lt;Value&gt;name&lt;/Value&gt;&lt;/root&gt;。</summary>
        public static void SetDzhKeyWords(string root, string key, string value)
        {
            // Each call appends a new entry even when the same key already exists; a new file gets
            // Keywords as its document element.
            string file = Application.StartupPath + "\\Lib\\ZdhChsKeyWords.xml";
            XmlDocument doc = new XmlDocument();
            if (File.Exists(file)) doc.Load(file);
            else doc.AppendChild(doc.CreateElement("Keywords"));
            // root names each appended entry element, not the document element.
            XmlElement item = doc.CreateElement(root);
            item.AppendChild(doc.CreateElement("Para")).InnerText = key;
            item.AppendChild(doc.CreateElement("Value")).InnerText = value;
            doc.DocumentElement.AppendChild(item);
            doc.Save(file);
        }
        #endregion

        #region 策略 GDS
        /// <summary>收集 node 下标记为隐藏（hide="1"）的策略名，includeSelf 为 true 时也检查 node 自己。</summary>
        public static void GetHideStrategyList(XmlNode node, bool includeSelf, ref List<string> list)
        {
            // Depth-first in document order; names come from the name attribute with file as
            // fallback, without duplicates. Text nodes have null Attributes and are skipped by the
            // check.
            if (node == null) return;
            if (list == null) list = new List<string>();
            if (includeSelf && node.Attributes != null && node.Attributes["hide"] != null && node.Attributes["hide"].Value == "1")
            {
                XmlAttribute name = node.Attributes["name"] ?? node.Attributes["file"];
                if (name != null && !list.Contains(name.Value)) list.Add(name.Value);
            }
            foreach (XmlNode child in node.ChildNodes)
            {
                GetHideStrategyList(child, true, ref list);
            }
        }

        /// <summary>GDS 的 "密钥名:加密标记:Lua 文件:环境文件"。</summary>
        public static string GetPwdXmlLuaEnvFromGds(string gdsFile)
        {
            // A missing Strategy node or child gives empty fields, and an empty Encode becomes
            // "0": GUID "g", LuaFile "a.lua" and no Encode or EnvFile give "g:0:a.lua:".
            XmlDocument doc = new XmlDocument();
            doc.Load(gdsFile);
            XmlNode strategy = doc.SelectSingleNode("DtsProject/Strategy");
            string guid = NodeText(strategy, "GUID");
            string encode = NodeText(strategy, "Encode");
            return guid + ":" + (encode == "" ? "0" : encode) + ":" + NodeText(strategy, "LuaFile") + ":" + NodeText(strategy, "EnvFile");
        }

        /// <summary>
        /// Trimmed text of the first matching child, or "" when the parent or child is missing.
        /// </summary>
        private static string NodeText(XmlNode parent, string name)
        {
            XmlNode node = parent == null ? null : parent.SelectSingleNode(name);
            return node == null ? "" : node.InnerText.Trim();
        }

        /// <summary>
        /// path must start with the document element name, as in SetXmlItemValue; the success flag
        /// is discarded.
        /// </summary>
        public static void UpdateEncodeStrategy(string gdsFile, string path, string item, string value)
        {
            SetXmlItemValue(gdsFile, path, item, value);
        }

        public static string GetPwdFromGuid(string guid)
        {
            return LuaFrameWork.SystemFile.AESHelper.GetPwdFromGuid(guid);
        }
        #endregion

        #region 版面 XML 与树
        /// <summary>去掉节点文字后的 "(键值)"：Sub(Main) → Sub。</summary>
        public static string GetOriNodeText(string text)
        {
            if (text == null) return null;
            // Cuts at the first parenthesis, so "Event(a(b))" gives "Event"; null stays null.
            int i = text.IndexOf('(');
            return i < 0 ? text : text.Substring(0, i);
        }

        public static bool IsEqualNodeName(string treeText, string xmlName)
        {
            // Case-insensitive after the key suffix is removed: "sub(Main)" matches "Sub".
            return string.Equals(GetOriNodeText(treeText), xmlName, StringComparison.OrdinalIgnoreCase);
        }

        public static string FormatXML(string xml)
        {
            XmlDocument doc = new XmlDocument();
            // Insignificant whitespace is dropped on load, so the writer re-indents everything
            // with tabs.
            doc.PreserveWhitespace = false;
            doc.LoadXml(xml);
            StringBuilder sb = new StringBuilder();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.IndentChars = "\t";
            // A declaration is written only when the input started with one.
            settings.OmitXmlDeclaration = doc.FirstChild == null || doc.FirstChild.NodeType != XmlNodeType.XmlDeclaration;
            using (XmlWriter writer = XmlWriter.Create(sb, settings))
            {
                doc.Save(writer);
            }
            // A writer over a StringBuilder declares utf-16; the exact lower-case text is swapped
            // to utf-8.
            return sb.ToString().Replace("encoding=\"utf-16\"", "encoding=\"utf-8\"");
        }

        /// <summary>XML 文本中全部 Sub 的 name。</summary>
        public static List<string> GetXmlSublist(string xml)
        {
            List<string> list = new List<string>();
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            // Accepts both Sub and sub element names at any depth; names are trimmed and
            // deduplicated in document order.
            foreach (XmlNode node in doc.SelectNodes("//Sub/name|//sub/name"))
            {
                if (!list.Contains(node.InnerText.Trim())) list.Add(node.InnerText.Trim());
            }
            return list;
        }

        /// <summary>向上找到所在的 WorkSpace 树节点。</summary>
        public static TreeNode FindWorkSpaceNode(TreeNode node)
        {
            // Starts at node itself and returns the nearest match: either a CustomTreeNode holding
            // a WorkSpacePart, or a node whose text without the key suffix is "WorkSpace" in any
            // case.
            while (node != null)
            {
                CustomTreeNode ctn = node as CustomTreeNode;
                if (ctn != null && ctn.XmlObject is WorkSpacePart) return node;
                if (GetOriNodeText(node.Text).Equals("WorkSpace", StringComparison.OrdinalIgnoreCase)) return node;
                node = node.Parent;
            }
            return null;
        }

        public static string GetNodeBelongWorkSpaceID(TreeNode node)
        {
            // A workspace found only by its text, or none at all, gives an empty ID.
            CustomTreeNode ws = FindWorkSpaceNode(node) as CustomTreeNode;
            return ws != null && ws.XmlObject is WorkSpacePart ? ((WorkSpacePart)ws.XmlObject).WorkSpaceID : string.Empty;
        }

        /// <summary>在 root 下按文字找控件事件节点，如 "Event(名称)"。</summary>
        public static TreeNode FindControlEventNode(TreeNode root, string text)
        {
            // Depth-first pre-order with an exact, case-sensitive match on the full text including
            // any key suffix; root itself is never compared.
            if (root == null) return null;
            foreach (TreeNode child in root.Nodes)
            {
                if (child.Text == text) return child;
                TreeNode found = FindControlEventNode(child, text);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>释放节点及其子节点持有的 XML 对象。</summary>
        public static void TraverseAndDispose(TreeNode node)
        {
            // Children are disposed before their parent; nodes that are not CustomTreeNode are
            // only traversed.
            foreach (TreeNode child in node.Nodes)
            {
                TraverseAndDispose(child);
            }
            CustomTreeNode ctn = node as CustomTreeNode;
            if (ctn != null) ctn.Dispose();
        }

        /// <summary>节点文字后面补上对象的键值：Sub → Sub(Main)。</summary>
        public static void TraverseAndSetKeyName(TreeNode node)
        {
            CustomTreeNode ctn = node as CustomTreeNode;
            // Any old suffix is stripped before appending, so repeated calls never stack:
            // "Sub(Old)" with key "Main" becomes "Sub(Main)", and an empty key leaves "Sub".
            if (ctn != null && ctn.XmlObject != null)
            {
                string key = ctn.XmlObject.GetKeyValue4Display();
                ctn.KeyValue4Display = key;
                string text = GetOriNodeText(ctn.Text);
                ctn.Text = string.IsNullOrEmpty(key) ? text : text + "(" + key + ")";
            }
            foreach (TreeNode child in node.Nodes)
            {
                TraverseAndSetKeyName(child);
            }
        }

        /// <summary>Sub 下已有 Lay 时提示并返回 true。</summary>
        public static bool ChkLayExist(CustomTreeNode subNode)
        {
            // Only direct children are checked, by text without the key suffix; the message
            // appears once, at the first Lay found.
            if (subNode == null) return false;
            foreach (TreeNode child in subNode.Nodes)
            {
                if (GetOriNodeText(child.Text).Equals("Lay", StringComparison.OrdinalIgnoreCase))
                {
                    MessageBox.Show("该区块已经有 Lay，不能再添加。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 由树节点得出的引用路径：工作区起各级带键值的节点文字，以 "/" 连接并以 "/" 结尾，后接 tail。
        /// </summary>
        public static string getCommonUri(CustomTreeNode node, string tail)
        {
            List<string> parts = new List<string>();
            for (TreeNode n = node; n != null; n = n.Parent)
            {
                CustomTreeNode ctn = n as CustomTreeNode;
                if (ctn != null && !string.IsNullOrEmpty(ctn.KeyValue4Display)) parts.Insert(0, ctn.KeyValue4Display);
                if (ctn != null && ctn.XmlObject is WorkSpacePart) break;
            }
            return "ld://" + string.Join("/", parts.ToArray()) + "/" + tail;
        }

        public static string GetLDUriString(CustomTreeNode layNode)
        {
            // With an empty tail the result ends with "/".
            return getCommonUri(layNode, string.Empty);
        }

        /// <summary>
        /// 把编辑器里改过的 XML（newNode）并入文档的 workspaceNode（没有时为 oldNode）：文本未改的节点留在文档里
        /// （设计器和 XML 树引用着它们），设计器刚保存的 oldNode 保持设计器的内容。返回文档是否变了。
        /// </summary>
        public static bool UpdateXMLDomByXMLInEditor(XmlDocument doc, XmlNode oldNode, XmlNode newNode, ref XmlNode workspaceNode, string workspaceID, string nodeName)
        {
            // Nothing changes when doc or newNode is null or when the target has no parent.
            if (doc == null || newNode == null) return false;
            XmlNode target = workspaceNode ?? oldNode;
            if (target == null || target.ParentNode == null) return false;
            // With the same element name the merge keeps existing node objects in place; otherwise
            // the whole target is swapped, and only the workspaceNode reference is updated to the
            // new node.
            if (target.Name == newNode.Name) return MergeXmlNode(target, newNode, oldNode);
            // The deep copy is imported so it belongs to doc before it replaces the target.
            XmlNode imported = doc.ImportNode(newNode, true);
            target.ParentNode.ReplaceChild(imported, target);
            if (workspaceNode != null) workspaceNode = imported;
            return true;
        }

        /// <summary>
        /// 把文本的节点（source）所改的并入文档中同名的节点（target），逐个子节点：文本的每个子节点并入其后第一个同名的子节点，
        /// 越过的删去，没有同名的则加入；kept 不动。返回文档是否变了。
        /// </summary>
        private static bool MergeXmlNode(XmlNode target, XmlNode source, XmlNode kept)
        {
            // Merging stops at the node the designer just saved, which keeps its whole subtree,
            // and at nodes whose markup is already identical.
            if (target == kept || target.OuterXml == source.OuterXml) return false;
            // Text, comment and similar nodes just take the source value.
            if (!(target is XmlElement))
            {
                target.Value = source.Value;
                return true;
            }
            // Shallow clones compare only the element name and attributes; on a difference the
            // attributes are replaced wholesale with imported copies.
            bool changed = target.CloneNode(false).OuterXml != source.CloneNode(false).OuterXml;
            if (changed)
            {
                target.Attributes.RemoveAll();
                foreach (XmlAttribute a in source.Attributes) target.Attributes.Append((XmlAttribute)target.OwnerDocument.ImportNode(a, true));
            }
            List<XmlNode> merged = new List<XmlNode>();
            // Matching moves forward only. Target A,B,C with source A,D,C: A matches A; D is not
            // found from B onward, so it is inserted before B; C is then found after B; B is never
            // matched and is removed, leaving A,D,C.
            XmlNode next = target.FirstChild;
            foreach (XmlNode s in source.ChildNodes)
            {
                XmlNode match = next;
                while (match != null && match.Name != s.Name) match = match.NextSibling;
                if (match == null)
                {
                    // When next is null, InsertBefore appends at the end.
                    merged.Add(target.InsertBefore(target.OwnerDocument.ImportNode(s, true), next));
                    changed = true;
                    continue;
                }
                merged.Add(match);
                next = match.NextSibling;
                changed |= MergeXmlNode(match, s, kept);
            }
            // The children are copied to a list first because removing nodes from the live
            // ChildNodes list while iterating it would skip nodes.
            foreach (XmlNode child in new List<XmlNode>(System.Linq.Enumerable.Cast<XmlNode>(target.ChildNodes)))
            {
                if (merged.Contains(child)) continue;
                target.RemoveChild(child);
                changed = true;
            }
            return changed;
        }
        #endregion

        #region 样式
        /// <summary>
        /// Scheme styles by name, replaced as a whole by each LoadStyleCSS call.
        /// </summary>
        private static Dictionary<string, string> styleCSS = new Dictionary<string, string>();
        /// <summary>
        /// Markup placed before every class built by AppendStyleToXml; empty until LoadCommonStyle
        /// runs.
        /// </summary>
        private static string commonStyleContent = string.Empty;

        /// <summary>样式方案 Style\&lt;方案&gt;.xml（style/name、style/content）中的样式，按名称。</summary>
        public static void LoadStyleCSS(string scheme)
        {
            // Reset before the file check, so a missing scheme file leaves an empty dictionary.
            styleCSS = new Dictionary<string, string>();
            string file = Application.StartupPath + "\\Style\\" + scheme + ".xml";
            if (!File.Exists(file)) return;
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            foreach (XmlNode style in doc.SelectNodes("//style"))
            {
                string name = NodeText(style, "name");
                // Styles without a name are skipped, later duplicates override earlier ones, and
                // missing content becomes "".
                if (name != "") styleCSS[name] = NodeText(style, "content");
            }
        }

        public static Dictionary<string, string> GetStyleCSS()
        {
            // Returns the live dictionary, not a copy; a later LoadStyleCSS swaps in a new one.
            return styleCSS;
        }

        /// <summary>Common 样式作为所有 class 的底子。</summary>
        public static void LoadCommonStyle()
        {
            ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.CustomerStyle common = XmlHandler.GetInstance4XML().CommonStyle;
            // A missing common style or content gives an empty prefix.
            commonStyleContent = common == null || common.Content == null ? string.Empty : common.Content;
        }

        /// <summary>
        /// 名为 className 的样式（文档的 styleList 优先，其次样式方案）连同 Common 样式合成一个 class 元素，
        /// 后写的属性覆盖先写的；找不到样式时返回 null。
        /// </summary>
        public static XmlNode AppendStyleToXml(string className)
        {
            if (string.IsNullOrEmpty(className)) return null;
            XmlHandler handler = XmlHandler.GetInstance4XML();
            string content = null;
            // The scheme is consulted only when the name is absent from the document list, so an
            // empty entry there returns null even if the scheme defines the name.
            if (handler.StyleList.ContainsKey(className)) content = handler.StyleList[className].Content;
            else if (styleCSS.ContainsKey(className)) content = styleCSS[className];
            if (string.IsNullOrEmpty(content)) return null;
            try
            {
                XmlElement node = handler.XmlDoc.CreateElement("class");
                // Both fragments are raw markup joined as text; if the result is not well-formed,
                // the XmlException is logged and null returned. The element is created by the
                // handler's document but not attached to it.
                node.InnerXml = commonStyleContent + content;
                return node;
            }
            catch (XmlException ex)
            {
                log.Error(ex);
                return null;
            }
        }
        #endregion
    }
}
