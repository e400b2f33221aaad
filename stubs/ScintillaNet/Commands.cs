// Stand-in for ScintillaNet 2.x: the native-call surface, the bindable commands, the
// autocomplete list, the language configuration (keyword lists), printing and fold levels of the
// Scintilla stand-in. Written from this project's callers.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

namespace ScintillaNet
{
    /// <summary>The calls the editors make as native Scintilla messages, done on the text box.</summary>
    public class NativeInterface
    {
        private readonly Scintilla owner;
        internal NativeInterface(Scintilla scintilla) { owner = scintilla; }

        internal bool PopUp { get; private set; } = true;

        public int GetCurrentPos() { return owner.CurrentPos; }
        public void SetCurrentPos(int position) { owner.CurrentPos = position; }
        public void GotoPos(int position) { owner.GoTo.Position(position); }
        public void GotoLine(int line) { owner.GoTo.Line(line); }
        public int LineFromPosition(int position) { return owner.LineFromPosition(position); }
        public int GetLineCount() { return owner.LineCount; }
        public int GetTextLength() { return owner.text.Length; }
        public char GetCharAt(int position) { return owner.CharAt(position); }
        public int GetColumn(int position) { return owner.Column(position); }
        public int GetTabWidth() { return owner.Indentation.TabWidth; }
        public int GetLineIndentation(int line) { return owner.GetIndentation(line); }
        public void SetLineIndentation(int line, int indentation) { owner.SetIndentation(line, indentation); }
        public void InsertText(int position, string text) { owner.InsertText(position, text); }

        /// <summary>Adds text at the end; the length is the caller's byte count and is not needed.</summary>
        public void AppendText(int length, string text) { owner.ReplaceText(owner.text.Length, 0, text); }

        public int GetLine(int line, out string text)
        {
            text = owner.Lines[line].Text;
            return text.Length;
        }

        /// <summary>Deletes the selection, or the character after the caret.</summary>
        public void Clear()
        {
            if (owner.SelectionLength > 0) owner.Selection.Clear();
            else owner.ReplaceText(owner.CurrentPos, 1, "");
        }

        public void Cut() { owner.Clipboard.Cut(); }
        public void Paste() { owner.Clipboard.Paste(); }
        public void LineDelete() { owner.Commands.Execute(BindableCommand.LineDelete); }
        public void ToggleFold(int line) { owner.Lines[line].ToggleFoldExpanded(); }
        public void StyleSetFore(int style, int colour) { owner.Styles[style].ForeColor = ColorTranslator.FromWin32(colour); }

        /// <summary>Whether the control's own context menu is offered (the editors turn it off for theirs).</summary>
        public void UsePopUp(bool use) { PopUp = use; }
    }

    public enum BindableCommand
    {
        DeleteBack, DelWordLeft, DelLineLeft, LineDelete, NewLine, LineComment, LineUncomment,
        SelectionComment, SelectionUncomment, ZoomIn, ZoomOut, ZoomDefault, Print, PrintDialog, PrintPreview, ShowGoTo,
    }

    public class CommandSet
    {
        private readonly Scintilla owner;
        internal CommandSet(Scintilla scintilla) { owner = scintilla; }

        public void Execute(BindableCommand command)
        {
            int caret = owner.CurrentPos, line = owner.LineFromPosition(caret), lineStart = owner.LineStart(line);
            switch (command)
            {
                case BindableCommand.DeleteBack:
                    if (owner.SelectionLength > 0) owner.Selection.Clear();
                    else if (caret > 0) owner.ReplaceText(caret - 1 - (caret > 1 && owner.text[caret - 1] == '\n' && owner.text[caret - 2] == '\r' ? 1 : 0), caret > 1 && owner.text[caret - 1] == '\n' && owner.text[caret - 2] == '\r' ? 2 : 1, "");
                    break;
                case BindableCommand.DelWordLeft:
                    int start = caret;
                    while (start > lineStart && char.IsWhiteSpace(owner.text[start - 1])) start--;
                    while (start > lineStart && Scintilla.IsWordChar(owner.text[start - 1])) start--;
                    if (start == caret && start > 0) start--;
                    owner.ReplaceText(start, caret - start, "");
                    break;
                case BindableCommand.DelLineLeft:
                    owner.ReplaceText(lineStart, caret - lineStart, "");
                    break;
                case BindableCommand.LineDelete:
                    owner.ReplaceText(lineStart, owner.LineEnd(line) - lineStart, "");
                    break;
                case BindableCommand.NewLine:
                    owner.Selection.Text = Environment.NewLine;
                    owner.SetSelection(owner.Selection.End, owner.Selection.End);
                    break;
                case BindableCommand.LineComment:
                case BindableCommand.SelectionComment:
                case BindableCommand.LineUncomment:
                case BindableCommand.SelectionUncomment:
                    bool comment = command == BindableCommand.LineComment || command == BindableCommand.SelectionComment;
                    string prefix = owner.ConfigurationManager.LineComment;
                    for (int i = owner.Selection.Range.EndingLine.Number; i >= owner.Selection.Range.StartingLine.Number; i--)
                    {
                        int at = owner.LineStart(i);
                        while (at < owner.text.Length && (owner.text[at] == ' ' || owner.text[at] == '\t')) at++;
                        if (comment) owner.ReplaceText(at, 0, prefix);
                        else if (string.CompareOrdinal(owner.text, at, prefix, 0, prefix.Length) == 0) owner.ReplaceText(at, prefix.Length, "");
                    }
                    break;
                case BindableCommand.ZoomIn: owner.Zoom++; break;
                case BindableCommand.ZoomOut: owner.Zoom--; break;
                case BindableCommand.ZoomDefault: owner.Zoom = 0; break;
                case BindableCommand.Print: owner.Printing.Print(false); break;
                case BindableCommand.PrintDialog: owner.Printing.Print(true); break;
                case BindableCommand.PrintPreview: owner.Printing.PrintPreview(); break;
                case BindableCommand.ShowGoTo: owner.GoTo.ShowGoToDialog(); break;
            }
        }
    }

    /// <summary>The completion list, shown as a list box under the caret.</summary>
    public class AutoComplete
    {
        private readonly Scintilla owner;
        private ListBox box;
        private int startPosition;

        internal AutoComplete(Scintilla scintilla) { owner = scintilla; }

        public List<string> List { get; set; } = new List<string>();
        /// <summary>
        /// AutoHide and CancelAtStart start false here. In Scintilla both start true, so by default
        /// its list closes when nothing matches, or when the caret returns to where the list
        /// opened.
        /// </summary>
        public bool AutoHide { get; set; }
        public bool AutomaticLengthEntered { get; set; } = true;
        public bool CancelAtStart { get; set; }
        public bool DropRestOfWord { get; set; }
        public bool IsCaseSensitive { get; set; } = true;
        public bool SingleLineAccept { get; set; }
        public int MaxHeight { get; set; } = 5;
        internal bool IsActive { get { return box != null && box.Visible; } }

        /// <summary>Index of the selected entry in the shown list, or -1.</summary>
        public int SelectedIndex
        {
            get { return IsActive ? box.SelectedIndex : -1; }
            set { if (IsActive) box.SelectedIndex = value; }
        }

        public void Show() { Show(AutomaticLengthEntered ? WordBeforeCaret() : 0, List); }
        public void Show(int lengthEntered, string list) { Show(lengthEntered, new List<string>(list.Split(' '))); }

        private void Show(int lengthEntered, IList<string> items)
        {
            startPosition = Math.Max(0, owner.CurrentPos - lengthEntered);
            string prefix = owner.text.Substring(startPosition, owner.CurrentPos - startPosition);
            var matches = new List<string>();
            foreach (string item in items) if (StartsWith(item, prefix)) matches.Add(item);
            if (SingleLineAccept && matches.Count == 1)
            {
                Accept(matches[0]);
                return;
            }
            if (matches.Count == 0 && AutoHide)
            {
                Cancel();
                return;
            }
            if (box == null)
            {
                box = new ListBox { IntegralHeight = true, TabStop = false };
                box.DoubleClick += delegate { Accept(); };
                owner.Controls.Add(box);
            }
            box.BeginUpdate();
            box.Items.Clear();
            foreach (string item in items) box.Items.Add(item);
            box.EndUpdate();
            box.Height = box.ItemHeight * Math.Max(1, Math.Min(MaxHeight, items.Count)) + 4;
            box.Width = 200;
            box.Location = new Point(owner.PointXFromPosition(owner.CurrentPos), owner.PointYFromPosition(owner.CurrentPos) + owner.Font.Height + 2);
            box.Visible = true;
            SelectFirstMatch();
        }

        public void Cancel()
        {
            if (box != null) box.Visible = false;
        }

        private int WordBeforeCaret()
        {
            int start = owner.CurrentPos;
            while (start > 0 && Scintilla.IsWordChar(owner.text[start - 1])) start--;
            return owner.CurrentPos - start;
        }

        private bool StartsWith(string item, string prefix)
        {
            return item.StartsWith(prefix, IsCaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>After an edit: closes the list when the caret went back before where it opened
        /// (or to it, with CancelAtStart), else selects the entry matching what was typed.</summary>
        internal void SelectMatch()
        {
            if (!IsActive) return;
            if (owner.CurrentPos < startPosition || (CancelAtStart && owner.CurrentPos == startPosition)) Cancel();
            else SelectFirstMatch();
        }

        private void SelectFirstMatch()
        {
            string prefix = owner.text.Substring(startPosition, owner.CurrentPos - startPosition);
            box.SelectedIndex = -1;
            for (int i = 0; i < box.Items.Count; i++)
                if (StartsWith((string)box.Items[i], prefix)) { box.SelectedIndex = i; break; }
            if (box.SelectedIndex < 0 && AutoHide) Cancel();
        }

        private void Accept()
        {
            if (IsActive && box.SelectedIndex >= 0) Accept((string)box.SelectedItem);
        }

        private void Accept(string item)
        {
            Cancel();
            int end = owner.CurrentPos;
            if (DropRestOfWord) while (end < owner.text.Length && Scintilla.IsWordChar(owner.text[end])) end++;
            owner.ReplaceText(startPosition, end - startPosition, item);
            owner.SetSelection(startPosition + item.Length, startPosition + item.Length);
        }

        /// <summary>A typed character that cannot be part of a word closes the list.</summary>
        internal bool HandleKey(char c)
        {
            if (IsActive && !Scintilla.IsWordChar(c) && !char.IsControl(c)) Cancel();
            return false;
        }

        internal void HandleNavigation(Keys key)
        {
            if (key == Keys.Escape) Cancel();
            else if (key == Keys.Enter || key == Keys.Tab) Accept();
            else if (key == Keys.Up && box.SelectedIndex > 0) box.SelectedIndex--;
            else if (key == Keys.Down && box.SelectedIndex < box.Items.Count - 1) box.SelectedIndex++;
        }
    }

    /// <summary>The language settings. Setting Language reads the keyword lists of that language
    /// from the configuration file: &lt;Language Name="lua"&gt; elements holding
    /// &lt;Keywords List="0"&gt;space separated words&lt;/Keywords&gt;.</summary>
    public class LanguageConfiguration
    {
        private readonly Scintilla owner;
        private string language;

        internal LanguageConfiguration(Scintilla scintilla) { owner = scintilla; }

        public string CustomLocation { get; set; }

        internal string LineComment { get { return language == "xml" ? "<!--" : "--"; } }

        public string Language
        {
            get { return language; }
            set
            {
                language = value;
                owner.Lexing.Keywords.Clear();
                string file = CustomLocation;
                // Only keyword lists are read, and only from this one file. No lexer or styles are
                // set from it. ScintillaNet's configuration manager also applies the lexer and
                // styles, and it has built-in language configurations besides a custom file.
                if (string.IsNullOrEmpty(file) && owner.configFile != null) file = Path.Combine(Application.StartupPath, owner.configFile);
                if (string.IsNullOrEmpty(file) || !File.Exists(file)) return;
                var document = new XmlDocument { XmlResolver = null };
                document.Load(file);
                foreach (XmlElement element in document.GetElementsByTagName("Keywords"))
                {
                    var parent = element.ParentNode as XmlElement;
                    int list;
                    if (parent != null && string.Equals(parent.GetAttribute("Name"), value, StringComparison.OrdinalIgnoreCase)
                        && int.TryParse(element.GetAttribute("List"), out list))
                        owner.Lexing.Keywords[list] = element.InnerText.Trim();
                }
            }
        }
    }

    public class Lexing
    {
        public KeywordCollection Keywords { get; } = new KeywordCollection();
    }

    /// <summary>Keyword lists by number; a list not configured is empty.</summary>
    public class KeywordCollection
    {
        private readonly Dictionary<int, string> lists = new Dictionary<int, string>();

        public string this[int list]
        {
            get { string words; return lists.TryGetValue(list, out words) ? words : ""; }
            set { lists[list] = value ?? ""; }
        }

        internal void Clear() { lists.Clear(); }
    }

    /// <summary>Prints the text, line by line, in the control's font.</summary>
    public class Printing
    {
        private readonly Scintilla owner;
        internal Printing(Scintilla scintilla) { owner = scintilla; }

        public PageSettings PageSettings { get; set; } = new PageSettings();

        /// <summary>
        /// Each page draws plain black lines at fixed points, so styles are lost and a line wider
        /// than the margins is cut off, not wrapped. ScintillaNet prints through Scintilla's own
        /// range formatting, which keeps the text's colours.
        /// </summary>
        private PrintDocument MakeDocument()
        {
            var document = new PrintDocument { DefaultPageSettings = PageSettings };
            int next = 0;
            document.BeginPrint += delegate { next = 0; };
            document.PrintPage += delegate (object sender, PrintPageEventArgs e)
            {
                float y = e.MarginBounds.Top, height = owner.Font.GetHeight(e.Graphics);
                for (; next < owner.LineCount && y + height <= e.MarginBounds.Bottom; next++, y += height)
                    e.Graphics.DrawString(owner.Lines[next].Text.TrimEnd('\r', '\n'), owner.Font, Brushes.Black, e.MarginBounds.Left, y);
                e.HasMorePages = next < owner.LineCount;
            };
            return document;
        }

        public void Print(bool showDialog)
        {
            using (PrintDocument document = MakeDocument())
            {
                if (showDialog)
                    using (var dialog = new PrintDialog { Document = document })
                        if (dialog.ShowDialog(owner) != DialogResult.OK) return;
                document.Print();
            }
        }

        internal void PrintPreview()
        {
            using (PrintDocument document = MakeDocument())
            using (var dialog = new PrintPreviewDialog { Document = document })
                dialog.ShowDialog(owner);
        }
    }

    /// <summary>Fold levels: the nesting depth at the start of each line, counted over XML
    /// elements for "xml" and over Lua blocks (function, if, do, repeat ... end, until) otherwise.</summary>
    internal static class Folding
    {
        private static readonly Regex XmlTags = new Regex(@"<!--.*?-->|<!\[CDATA\[.*?\]\]>|<\?.*?\?>|<(/?)[^>]*?(/?)>", RegexOptions.Singleline);
        private static readonly Regex LuaTokens = new Regex(@"--\[(=*)\[.*?\]\1\]|--[^\n]*|\[(=*)\[.*?\]\2\]|""(\\.|[^""\\\n])*""|'(\\.|[^'\\\n])*'|\b(?<block>function|if|do|repeat|end|until)\b", RegexOptions.Singleline);

        internal static int[] Levels(string text, int[] lineStarts, string language)
        {
            var deltas = new List<KeyValuePair<int, int>>();
            if (language == "xml")
            {
                foreach (Match m in XmlTags.Matches(text))
                    if (m.Groups[2].Success && m.Value[1] != '!' && m.Value[1] != '?')
                        deltas.Add(new KeyValuePair<int, int>(m.Index, m.Groups[1].Length > 0 ? -1 : m.Groups[2].Length > 0 ? 0 : 1));
            }
            else
            {
                foreach (Match m in LuaTokens.Matches(text))
                    if (m.Groups["block"].Success)
                        deltas.Add(new KeyValuePair<int, int>(m.Index, m.Value == "end" || m.Value == "until" ? -1 : 1));
            }
            var levels = new int[lineStarts.Length];
            int level = 0, next = 0;
            for (int line = 0; line < lineStarts.Length; line++)
            {
                while (next < deltas.Count && deltas[next].Key < lineStarts[line]) level = Math.Max(0, level + deltas[next++].Value);
                levels[line] = level;
            }
            return levels;
        }
    }
}
