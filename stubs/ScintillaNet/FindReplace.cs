// Stand-in for ScintillaNet 2.x: find and replace over the text of the Scintilla stand-in, with
// .NET regular expressions, and its find/replace window. Written from this project's callers.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ScintillaNet
{
    [Flags]
    public enum SearchFlags
    {
        Empty = 0,
        /// <summary>
        /// The numbers here differ from ScintillaNet's SearchFlags, which are Scintilla's own bits:
        /// whole word 2, match case 4, regular expression 0x200000. A flag value kept or passed as
        /// a plain number means something else in this stub.
        /// </summary>
        WholeWord = 1,
        MatchCase = 2,
        RegExp = 4,
        Regexp = RegExp,
    }

    /// <summary>Searches the text. Find does not move the selection; FindNext and FindPrevious
    /// search on from the current selection and return the hit without selecting it.</summary>
    public class FindReplace
    {
        private readonly Scintilla owner;
        private FindReplaceDialog window;

        internal FindReplace(Scintilla scintilla)
        {
            owner = scintilla;
            Marker = new Marker(10);
        }

        public SearchFlags Flags { get; set; }

        /// <summary>The marker that HighlightAll puts on the lines of the hits.</summary>
        public Marker Marker { get; set; }

        public FindReplaceDialog Window
        {
            get
            {
                if (window == null || window.IsDisposed) window = new FindReplaceDialog(owner);
                return window;
            }
        }

        internal Regex MakeRegex(string pattern, SearchFlags flags)
        {
            RegexOptions options = RegexOptions.Multiline | ((flags & SearchFlags.MatchCase) != 0 ? RegexOptions.None : RegexOptions.IgnoreCase);
            // The pattern is a .NET pattern. ScintillaNet's string overloads hand a RegExp search
            // to Scintilla's own smaller regex syntax, where groups are written \( \) unless Posix
            // is set. A pattern written for one can match differently under the other.
            if ((flags & SearchFlags.RegExp) != 0) return new Regex(pattern, options);
            string escaped = Regex.Escape(pattern);
            if ((flags & SearchFlags.WholeWord) != 0 && pattern.Length > 0 && Scintilla.IsWordChar(pattern[0]))
                escaped = @"(?<![\w])" + escaped;
            if ((flags & SearchFlags.WholeWord) != 0 && pattern.Length > 0 && Scintilla.IsWordChar(pattern[pattern.Length - 1]))
                escaped += @"(?![\w])";
            return new Regex(escaped, options);
        }

        private Range Search(Regex regex, int start, int end, bool last)
        {
            start = Math.Max(0, Math.Min(start, owner.text.Length));
            end = Math.Max(start, Math.Min(end, owner.text.Length));
            Range found = null;
            for (Match m = regex.Match(owner.text, start, end - start); m.Success; m = m.NextMatch())
            {
                found = new Range(m.Index, m.Index + m.Length, owner);
                if (!last) break;
            }
            return found;
        }

        public Range Find(string searchString) { return Find(searchString, false); }
        public Range Find(Regex regex) { return Find(regex, false); }
        public Range Find(string searchString, bool searchUp) { return Find(MakeRegex(searchString, Flags), searchUp); }
        public Range Find(Regex regex, bool searchUp) { return Search(regex, 0, owner.text.Length, searchUp); }
        public Range Find(Range range, string searchString, bool searchUp) { return Find(range, MakeRegex(searchString, Flags), searchUp); }
        public Range Find(Range range, Regex regex, bool searchUp) { return Search(regex, range.Start, range.End, searchUp); }
        public Range Find(int startPos, int endPos, string searchString, SearchFlags flags) { return Search(MakeRegex(searchString, flags), startPos, endPos, false); }

        public Range FindNext(string searchString) { return FindNext(searchString, false, Flags); }
        public Range FindNext(string searchString, bool wrap, SearchFlags flags) { return FindNext(MakeRegex(searchString, flags), wrap); }
        public Range FindNext(Regex regex) { return FindNext(regex, false); }

        public Range FindNext(Regex regex, bool wrap)
        {
            int from = owner.Selection.End;
            return Search(regex, from, owner.text.Length, false) ?? (wrap ? Search(regex, 0, from, false) : null);
        }

        public Range FindPrevious(string searchString) { return FindPrevious(searchString, false, Flags); }
        public Range FindPrevious(string searchString, bool wrap) { return FindPrevious(searchString, wrap, Flags); }
        public Range FindPrevious(string searchString, bool wrap, SearchFlags flags) { return FindPrevious(MakeRegex(searchString, flags), wrap); }
        private Range FindPrevious(Regex regex, bool wrap)
        {
            int from = owner.Selection.Start;
            return Search(regex, 0, from, true) ?? (wrap ? Search(regex, from, owner.text.Length, true) : null);
        }

        public List<Range> FindAll(string searchString) { return FindAll(MakeRegex(searchString, Flags)); }
        public List<Range> FindAll(string searchString, SearchFlags flags) { return FindAll(MakeRegex(searchString, flags)); }
        public List<Range> FindAll(Regex regex) { return FindAll(new Range(0, owner.text.Length, owner), regex); }

        private List<Range> FindAll(Range range, Regex regex)
        {
            var found = new List<Range>();
            int end = Math.Min(range.End, owner.text.Length), start = Math.Min(range.Start, end);
            for (Match m = regex.Match(owner.text, start, end - start); m.Success; m = m.NextMatch())
                found.Add(new Range(m.Index, m.Index + m.Length, owner));
            return found;
        }

        public List<Range> ReplaceAll(string searchString, string replaceString) { return ReplaceAll(new Range(0, owner.text.Length, owner), MakeRegex(searchString, Flags), replaceString); }
        public List<Range> ReplaceAll(Range range, string searchString, string replaceString) { return ReplaceAll(range, MakeRegex(searchString, Flags), replaceString); }

        /// <summary>Replaces every hit inside the range, from the last to the first; a regular
        /// expression's replacement may use its groups ($1).</summary>
        internal List<Range> ReplaceAll(Range range, Regex regex, string replaceString)
        {
            bool literal = (Flags & SearchFlags.RegExp) == 0;
            List<Range> hits = FindAll(range, regex);
            var lengths = new int[hits.Count];
            for (int i = hits.Count - 1; i >= 0; i--)
            {
                Range hit = hits[i];
                string with = literal ? replaceString : regex.Match(owner.text, hit.Start, hit.Length).Result(replaceString);
                owner.ReplaceText(hit.Start, hit.Length, with);
                lengths[i] = with.Length;
            }
            var replaced = new List<Range>();
            for (int i = 0, shift = 0; i < hits.Count; shift += lengths[i] - hits[i].Length, i++)
                replaced.Add(new Range(hits[i].Start + shift, hits[i].Start + shift + lengths[i], owner));
            return replaced;
        }

        public void HighlightAll(IList<Range> ranges)
        {
            foreach (Range range in ranges)
                for (int line = range.StartingLine.Number; line <= range.EndingLine.Number; line++)
                    owner.Lines[line].AddMarker(Marker.Number);
        }

        public void ClearAllHighlights() { owner.Markers.DeleteAll(Marker); }

        public void ShowFind() { Window.Show(false, null); }
        public void ShowFind(IntPtr ownerHandle, string searchString) { Window.Show(false, searchString); }
        public void ShowReplace() { Window.Show(true, null); }
    }

    /// <summary>The find and replace window: Find Next, Find Previous, Replace and Replace All.</summary>
    public class FindReplaceDialog : Form
    {
        private readonly Scintilla owner;
        private readonly TextBox findBox = new TextBox(), replaceBox = new TextBox();
        private readonly CheckBox matchCase = new CheckBox(), wholeWord = new CheckBox(), regExp = new CheckBox();
        private readonly Label replaceLabel = new Label();
        private readonly Button findNextButton = new Button(), replaceButton = new Button(), replaceAllButton = new Button();

        internal FindReplaceDialog(Scintilla scintilla)
        {
            owner = scintilla;
            Text = "Find and Replace";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            ClientSize = new Size(380, 130);
            Add(new Label { Text = "Find what:" }, 8, 10, 80);
            Add(findBox, 90, 8, 180);
            Add(replaceLabel, 8, 38, 80);
            replaceLabel.Text = "Replace with:";
            Add(replaceBox, 90, 36, 180);
            Add(matchCase, 8, 66, 110);
            matchCase.Text = "Match case";
            Add(wholeWord, 120, 66, 110);
            wholeWord.Text = "Whole word";
            Add(regExp, 240, 66, 130);
            regExp.Text = "Regular expression";
            AddButton("Find Next", 280, 8, delegate { FindNext(); }, findNextButton);
            AddButton("Find Previous", 280, 36, delegate { Select(owner.FindReplace.FindPrevious(findBox.Text, true, GetSearchFlags())); });
            AddButton("Replace", 280, 64, delegate { Replace(); }, replaceButton);
            AddButton("Replace All", 280, 92, delegate { owner.FindReplace.ReplaceAll(new Range(0, owner.text.Length, owner), owner.FindReplace.MakeRegex(findBox.Text, GetSearchFlags()), replaceBox.Text); }, replaceAllButton);
            AcceptButton = findNextButton;
        }

        private void Add(Control control, int x, int y, int width)
        {
            control.SetBounds(x, y, width, 22);
            Controls.Add(control);
        }

        private void AddButton(string text, int x, int y, EventHandler click, Button button = null)
        {
            button = button ?? new Button();
            button.Text = text;
            button.Click += click;
            Add(button, x, y, 92);
        }

        internal void Show(bool replace, string searchString)
        {
            if (searchString != null) findBox.Text = searchString;
            else if (owner.SelectionLength > 0 && owner.SelectedText.IndexOf('\n') < 0) findBox.Text = owner.SelectedText;
            replaceLabel.Visible = replaceBox.Visible = replaceButton.Visible = replaceAllButton.Visible = replace;
            if (!Visible) Show(owner.FindForm());
            Activate();
            findBox.Focus();
        }

        public SearchFlags GetSearchFlags()
        {
            return (matchCase.Checked ? SearchFlags.MatchCase : SearchFlags.Empty)
                | (wholeWord.Checked ? SearchFlags.WholeWord : SearchFlags.Empty)
                | (regExp.Checked ? SearchFlags.RegExp : SearchFlags.Empty);
        }

        /// <summary>Finds and selects the next hit of the last searched text, wrapping at the end.</summary>
        public Range FindNext()
        {
            if (findBox.Text.Length == 0) return null;
            Range found = owner.FindReplace.FindNext(findBox.Text, true, GetSearchFlags());
            Select(found);
            return found;
        }

        private void Select(Range found)
        {
            if (found != null) found.Select();
        }

        private void Replace()
        {
            Range selected = owner.Selection.Range;
            if (selected.Length > 0 && selected.Equals(owner.FindReplace.Find(selected, owner.FindReplace.MakeRegex(findBox.Text, GetSearchFlags()), false)))
                owner.Selection.Text = replaceBox.Text;
            FindNext();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }
    }
}
